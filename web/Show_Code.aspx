<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Show_Code" %>
