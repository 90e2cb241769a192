<%@ Page Language="C#" Inherits="Forward_CaptchaImage" %>
