<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Board_Log" %>
