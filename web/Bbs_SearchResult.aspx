<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Bbs_SearchResult" %>
