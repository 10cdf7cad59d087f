<%@ Application Inherits="Program.MvcApplication" %>
