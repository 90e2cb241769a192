<%@ Page Language="C#" Inherits="admin" %>
