<%@ Application Codebehind="Global.asax.cs" Inherits="MebelSayt.MvcApplication" Language="C#" %>
