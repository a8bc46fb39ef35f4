<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.User_Logout" %>
