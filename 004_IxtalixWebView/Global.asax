<%@ Application Language="C#" Inherits="Ixtalix.Web.Global" %>
