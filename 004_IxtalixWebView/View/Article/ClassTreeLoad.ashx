<%@ WebHandler Language="C#" Class="Ixtalix.Web.View.Article.ClassTreeLoad" %>
