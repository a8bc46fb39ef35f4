<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Logout" %>
