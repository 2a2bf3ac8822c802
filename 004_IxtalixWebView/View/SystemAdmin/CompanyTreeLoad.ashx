<%@ WebHandler Language="C#" Class="Ixtalix.Web.View.SystemAdmin.CompanyTreeLoad" %>
