<%@ Application Inherits="lanleRa.PelroTec.Web.MvcApplication" Language="C#" %>
