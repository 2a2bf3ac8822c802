<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.KB.MyDocumentsContent" %>
