<%@ WebHandler Language="C#" Class="Ixtalix.Web.View.Sales.FileUpload" %>
