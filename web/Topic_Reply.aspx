<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Topic_Reply" %>
