<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Skin" %>
