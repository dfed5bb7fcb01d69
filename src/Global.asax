<%@ Application Codebehind="Global.asax.cs" Inherits="MvcApplication4.MvcApplication" Language="C#" %>
