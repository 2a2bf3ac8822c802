<%@ WebHandler Language="C#" Class="Ixtalix.Web.View.Activity.FileUpload" %>
