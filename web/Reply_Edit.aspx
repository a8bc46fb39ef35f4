<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Reply_Edit" %>
