<%@ WebHandler Language="C#" Class="Ixtalix.Web.View.Train.FileUpload" %>
