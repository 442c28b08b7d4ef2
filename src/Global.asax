<%@ Application Inherits="Tutorial_Site.MvcApplication" Language="C#" %>
