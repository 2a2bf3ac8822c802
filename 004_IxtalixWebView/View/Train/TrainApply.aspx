<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainApply" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>培训报名</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>培训报名</h3>
    </form>
</body>
</html>
