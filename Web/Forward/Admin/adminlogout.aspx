<%@ Page Language="C#" Inherits="Forward_Admin_adminlogout" %>
