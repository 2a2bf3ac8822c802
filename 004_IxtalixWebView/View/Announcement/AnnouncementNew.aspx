<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.Announcement.AnnouncementNew" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<%@ Register Assembly="CKEditor.NET" Namespace="CKEditor.NET" TagPrefix="CKEditor" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>发布通知公告</title>
    <script type="text/javascript">
        function removeCode(hidId, code) {
            var h = Ext.getCmp(hidId), a = (h.getValue() || '').split(';').filter(function (x) { return x && x != String(code); });
            h.setValue(a.length ? a.join(';') + ';' : '');
        }
        function removePsnLink(img, code) { img.parentNode.parentNode.removeChild(img.parentNode); removeCode('HidSetPsn', code); }
        function removePsnLink2(img, code) { img.parentNode.parentNode.removeChild(img.parentNode); removeCode('HidSignSetPsn', code); }
        function addPsns(rows) {
            var sign = Ext.getCmp('HidIsReader').getValue() == '2';
            var h = Ext.getCmp(sign ? 'HidSignSetPsn' : 'HidSetPsn'), div = document.getElementById(sign ? 'divNeedSign' : 'divNeedReader');
            var a = (h.getValue() || '').split(';').filter(function (x) { return x; });
            rows.forEach(function (r) {
                var code = String(r.data.PS_Code);
                if (a.indexOf(code) >= 0) return;
                a.push(code);
                var s = document.createElement('span'); s.id = 's' + code; s.textContent = r.data.PS_Name + ' ';
                var x = document.createElement('a'); x.href = 'javascript:void(0)'; x.textContent = '[x] ';
                x.onclick = function () { sign ? removePsnLink2(x, code) : removePsnLink(x, code); };
                s.appendChild(x); div.appendChild(s);
            });
            h.setValue(a.length ? a.join(';') + ';' : '');
        }
    </script>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="HidDelData" runat="server" />
    <ext:Hidden ID="HidDelPsnData" runat="server" />
    <ext:Hidden ID="HidSignDelPsnData" runat="server" />
    <ext:Hidden ID="HidSetPsn" runat="server" />
    <ext:Hidden ID="HidSignSetPsn" runat="server" />
    <ext:Hidden ID="HidDelSetPsnData" runat="server" />
    <ext:Hidden ID="HidDeptID" runat="server" />
    <ext:Hidden ID="HidBtnSearch" runat="server" />
    <ext:Hidden ID="HidIsReader" runat="server" />
    <ext:Store ID="StoreAnnType" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="BD_DetailCode">
                <Fields>
                    <ext:RecordField Name="BD_DetailCode" />
                    <ext:RecordField Name="BD_Value" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Store ID="setPsnStore" runat="server" OnRefreshData="PopupSetPsnDataBind">
        <Reader>
            <ext:JsonReader IDProperty="PS_Code">
                <Fields>
                    <ext:RecordField Name="PS_Code" />
                    <ext:RecordField Name="PS_Name" />
                    <ext:RecordField Name="PS_EmployeeNo" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:TextField ID="txtTitle" runat="server" FieldLabel="标题" Width="600" />
    <ext:ComboBox ID="CbAnnType" runat="server" FieldLabel="类型" StoreID="StoreAnnType" DisplayField="BD_Value" ValueField="BD_DetailCode" />
    <ext:DateField ID="dtStartDate" runat="server" FieldLabel="开始日期" Format="Y-m-d" />
    <ext:TimeField ID="tfStartDate" runat="server" FieldLabel="开始时间" Value="08:00" />
    <ext:DateField ID="dtEndDate" runat="server" FieldLabel="截止日期" Format="Y-m-d" />
    <ext:TimeField ID="tfEndDate" runat="server" FieldLabel="截止时间" Value="23:59" />
    <ext:Checkbox ID="chkSetTop" runat="server" FieldLabel="置顶" />
    <ext:NumberField ID="numSetTopDays" runat="server" FieldLabel="置顶天数" Value="0" />
    <div class="x-field"><label class="x-field-label" for="txtEditor">内容</label><CKEditor:CKEditorControl ID="txtEditor" runat="server" /></div>
    <div class="x-field"><label class="x-field-label">阅读人</label><div id="divNeedReader" runat="server" style="display:inline-block"></div> (不选则发给所有人)</div>
    <ext:Button ID="btnNeedReader" runat="server" Text="选择阅读人">
        <Listeners>
            <Click Handler="#{HidIsReader}.setValue('1');#{setPsnWin}.show();" />
        </Listeners>
    </ext:Button>
    <ext:Checkbox ID="chkNeedSign" runat="server" FieldLabel="需要签收" />
    <div class="x-field"><label class="x-field-label">签收人</label><div id="divNeedSign" runat="server" style="display:inline-block"></div> (不选则为全部阅读人)</div>
    <ext:Button ID="btnNeedSign" runat="server" Text="选择签收人">
        <Listeners>
            <Click Handler="#{HidIsReader}.setValue('2');#{setPsnWin}.show();" />
        </Listeners>
    </ext:Button>
    <div class="x-field"><label class="x-field-label" for="File1">附件</label><input type="file" id="File1" runat="server" /></div>
    <ext:Button ID="BtnSave" runat="server" Text="发布">
        <DirectEvents>
            <Click OnEvent="BtnSave_Click" />
        </DirectEvents>
    </ext:Button>
    <ext:Button ID="btnReadList" runat="server" Text="阅读情况">
        <Listeners>
            <Click Handler="var m=/[?&]id=(\d+)/.exec(location.search);if(!m){Ext.net.alert('提示','请先打开一条已发布的通知');}else{window.location='AnnouncementReadList.aspx?all='+(document.getElementById('divNeedReader').children.length?0:1)+'&id='+m[1];}" />
        </Listeners>
    </ext:Button>
    <ext:Button ID="btnSignList" runat="server" Text="签收情况">
        <Listeners>
            <Click Handler="var m=/[?&]id=(\d+)/.exec(location.search);if(!m){Ext.net.alert('提示','请先打开一条已发布的通知');}else{window.location='AnnouncementSignList.aspx?all='+(document.getElementById('divNeedReader').children.length?0:1)+'&id='+m[1];}" />
        </Listeners>
    </ext:Button>
    <ext:Button ID="btnReturn" runat="server" Text="返回" Visible="false">
        <Listeners>
            <Click Handler="history.back();" />
        </Listeners>
    </ext:Button>
    <ext:Window ID="setPsnWin" runat="server" Title="选择人员" Hidden="true" Modal="true" Width="640">
        <Items>
            <ext:FormPanel ID="setPsnForm" runat="server" Border="false">
                <Items>
                    <ext:TableLayout ID="TableLayout7" runat="server" Columns="2">
                        <Cells>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:TreePanel ID="DeptTree" runat="server" Title="部门" Width="200" Height="300">
                                        <Root>
                                            <ext:TreeNode NodeID="0" Text="组织机构" Expanded="true" />
                                        </Root>
                                        <Loader>
                                            <ext:TreeLoader DataUrl="DeptTreeLoad.ashx" />
                                        </Loader>
                                        <Listeners>
                                            <Click Handler="#{HidDeptID}.setValue(node.id);#{HidBtnSearch}.setValue('0');#{setPsnGrid}.reload();" />
                                        </Listeners>
                                    </ext:TreePanel>
                                </Items>
                            </ext:Cell>
                            <ext:Cell runat="server">
                                <Items>
                                    <ext:Panel ID="Panel24" runat="server" Border="false">
                                        <Items>
                                            <ext:TextField ID="txtPsnCondition" runat="server" FieldLabel="姓名" />
                                            <ext:Button ID="Button17" runat="server" Text="查询">
                                                <DirectEvents>
                                                    <Click OnEvent="BtnSearchPersonInSetPsn_Click" />
                                                </DirectEvents>
                                            </ext:Button>
                                            <ext:GridPanel ID="setPsnGrid" runat="server" StoreID="setPsnStore" Height="260">
                                                <ColumnModel>
                                                    <Columns>
                                                        <ext:Column DataIndex="PS_Name" Header="姓名" />
                                                        <ext:Column DataIndex="PS_EmployeeNo" Header="工号" />
                                                    </Columns>
                                                </ColumnModel>
                                                <SelectionModel>
                                                    <ext:CheckboxSelectionModel ID="rowSelectionModel" runat="server" />
                                                </SelectionModel>
                                                <BottomBar>
                                                    <ext:PagingToolbar ID="PagingToolBar2" runat="server" PageSize="100" />
                                                </BottomBar>
                                            </ext:GridPanel>
                                        </Items>
                                    </ext:Panel>
                                </Items>
                            </ext:Cell>
                        </Cells>
                    </ext:TableLayout>
                </Items>
            </ext:FormPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button12" runat="server" Text="确定">
                <Listeners>
                    <Click Handler="var s=#{setPsnGrid}.getSelectionModel().getSelections();if(s.length==0){Ext.net.alert('提示','请选择人员');}else{addPsns(s);#{setPsnWin}.hide();}" />
                </Listeners>
            </ext:Button>
            <ext:Button ID="Button13" runat="server" Text="取消">
                <Listeners>
                    <Click Handler="#{setPsnWin}.hide();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
