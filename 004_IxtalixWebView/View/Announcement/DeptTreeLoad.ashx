<%@ WebHandler Language="C#" Class="Ixtalix.Web.View.Announcement.DeptTreeLoad" %>
