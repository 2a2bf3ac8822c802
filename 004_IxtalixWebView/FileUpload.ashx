<%@ WebHandler Language="C#" Class="Ixtalix.Web.FileUpload" %>
