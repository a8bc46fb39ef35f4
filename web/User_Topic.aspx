<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.User_Topic" %>
