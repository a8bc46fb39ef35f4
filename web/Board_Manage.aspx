<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Board_Manage" %>
