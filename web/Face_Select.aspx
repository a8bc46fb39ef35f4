<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Face_Select" %>
