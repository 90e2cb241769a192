<%@ Page Language="C#" Inherits="Forward_Buyer_LogOff" %>
