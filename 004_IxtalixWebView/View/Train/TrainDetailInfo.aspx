<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Train.TrainDetailInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>培训详情</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>培训详情</h3>
    </form>
</body>
</html>
