<%@ Page Language="C#" Inherits="Forward_AudioPlayer" %>
