<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainLessonDiscuss" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>课程讨论</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>课程讨论</h3>
    </form>
</body>
</html>
