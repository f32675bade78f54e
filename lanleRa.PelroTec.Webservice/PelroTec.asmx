<%@ WebService Language="C#" Class="PelroTec" %>
