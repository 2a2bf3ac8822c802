<%@ Page Language="C#" AutoEventWireup="true" Inherits="Ixtalix.Web.View.SalesAdmin.SaleQuanImport" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>销量导入</title>
</head>
<body>
    <form id="MainForm" runat="server">
    <ext:ResourceManager ID="MainResourceMgr" runat="server" />
    <ext:Hidden ID="ExcelGridData" runat="server" />
    <ext:Hidden ID="HidCheck" runat="server" />
    <ext:Hidden ID="HidNewFile" runat="server" />
    <ext:Hidden ID="HiddProcType" runat="server" />
    <ext:Hidden ID="HidReport" runat="server" />
    <ext:Store ID="storeFiles" runat="server">
        <Reader>
            <ext:JsonReader>
                <Fields>
                    <ext:RecordField Name="name" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Window ID="Window1" runat="server" Title="销量导入（Excel .xls：月份、客户单位编号、业务员编号、商品编号、数量）" Width="620">
        <Items>
            <ext:Panel ID="panel1" runat="server" Border="false">
                <Items>
                    <ext:Panel ID="panel2" runat="server" Border="false">
                        <Items>
                            <ext:NumberField ID="txtYear" runat="server" FieldLabel="年度" />
                            <ext:ComboBox ID="cbDateType" runat="server" FieldLabel="期间类型">
                                <Items>
                                    <ext:ListItem Text="年" Value="1" />
                                    <ext:ListItem Text="月" Value="2" />
                                    <ext:ListItem Text="季" Value="3" />
                                </Items>
                                <DirectEvents>
                                    <Change OnEvent="SelectMonthQuarter" />
                                </DirectEvents>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbMonth" runat="server" FieldLabel="月份" Disabled="true">
                                <Items>
                                    <ext:ListItem Text="1月" Value="1" /><ext:ListItem Text="2月" Value="2" /><ext:ListItem Text="3月" Value="3" />
                                    <ext:ListItem Text="4月" Value="4" /><ext:ListItem Text="5月" Value="5" /><ext:ListItem Text="6月" Value="6" />
                                    <ext:ListItem Text="7月" Value="7" /><ext:ListItem Text="8月" Value="8" /><ext:ListItem Text="9月" Value="9" />
                                    <ext:ListItem Text="10月" Value="10" /><ext:ListItem Text="11月" Value="11" /><ext:ListItem Text="12月" Value="12" />
                                </Items>
                            </ext:ComboBox>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="panel9" runat="server" Border="false">
                        <Items>
                            <ext:Panel ID="panel12" runat="server" Border="false">
                                <Content>
                                    <input type="file" id="fileImport" accept=".xls" style="display:none" onchange="swfu.fileQueued(this)" />
                                </Content>
                                <Items>
                                    <ext:TextField ID="txtUploadFileName" runat="server" FieldLabel="导入文件" ReadOnly="true" />
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="panel13" runat="server" Border="false">
                                <Items>
                                    <ext:Button ID="btnUploadFile" runat="server" Text="选择文件...">
                                        <Listeners><Click Handler="document.getElementById('fileImport').click();" /></Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="panel14" runat="server" Border="false">
                                <Items>
                                    <ext:Button ID="btnCancelFileUpload" runat="server" Text="取消文件">
                                        <Listeners><Click Handler="swfu.cancelQueue();" /></Listeners>
                                    </ext:Button>
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="panel3" runat="server" Border="false" Title="文件上传"><Items><ext:ProgressBar ID="pFileUploadBar" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="panel4" runat="server" Border="false" Title="读入数据"><Items><ext:ProgressBar ID="pWriteTDZBar" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="panel5" runat="server" Border="false" Title="数据验证"><Items><ext:ProgressBar ID="pCheckDataBar" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="panel6" runat="server" Border="false" Title="数据处理"><Items><ext:ProgressBar ID="pDataProcBar" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="panel8" runat="server" Border="false" Title="数据写入"><Items><ext:ProgressBar ID="pWriteDDZBar" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="panel7" runat="server" Border="false" Title="更新状态"><Items><ext:ProgressBar ID="pUpdateSDBar" runat="server" /></Items></ext:Panel>
                    <ext:Panel ID="panel10" runat="server" Border="false"><Items><ext:TextField ID="txtStatus" runat="server" FieldLabel="状态" ReadOnly="true" /></Items></ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="btnCheck" runat="server" Text="验证数据">
                <DirectEvents><Click OnEvent="StartCheck" /></DirectEvents>
            </ext:Button>
            <ext:Button ID="btnImport" runat="server" Text="导入数据">
                <DirectEvents><Click OnEvent="StartImport" /></DirectEvents>
            </ext:Button>
            <ext:Button ID="btnReportDownload" runat="server" Text="下载报告">
                <DirectEvents><Click OnEvent="DownloadReport" /></DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:TaskManager ID="tmWriteTDZ" runat="server">
        <Tasks>
            <ext:Task TaskID="taskWriteTDZ" Interval="500" AutoRun="false"><DirectEvents><Update OnEvent="RefreshWriteTDZProgress" /></DirectEvents></ext:Task>
            <ext:Task TaskID="taskCheckData" Interval="500" AutoRun="false"><DirectEvents><Update OnEvent="RefreshCheckDataProgress" /></DirectEvents></ext:Task>
            <ext:Task TaskID="taskDataProc" Interval="500" AutoRun="false"><DirectEvents><Update OnEvent="RefreshDataProcProgress" /></DirectEvents></ext:Task>
            <ext:Task TaskID="taskWriteDDZ" Interval="500" AutoRun="false"><DirectEvents><Update OnEvent="RefreshWriteDDZProgress" /></DirectEvents></ext:Task>
            <ext:Task TaskID="taskUpdateSD" Interval="500" AutoRun="false"><DirectEvents><Update OnEvent="RefreshUpdateSDProgress" /></DirectEvents></ext:Task>
        </Tasks>
    </ext:TaskManager>
    <script>
        // The page's SWFUpload: the chosen .xls goes to Sales/FileUpload.ashx (which keeps its name in the session);
        // once it is there the page marks a new file (HidNewFile=1), which the check and import then read.
        var swfu = {
            uploaded: null,
            fileQueued: function (input) {
                Ext.getCmp('txtUploadFileName').setValue(input.files.length ? input.files[0].name : '');
                Ext.getCmp('pFileUploadBar').updateProgress(0, input.files.length ? '待上传' : '');
                swfu.startUpload();
            },
            cancelQueue: function () {
                document.getElementById('fileImport').value = '';
                Ext.getCmp('txtUploadFileName').setValue('');
                Ext.getCmp('pFileUploadBar').updateProgress(0, '');
                Ext.getCmp('HidNewFile').setValue('0');
            },
            startUpload: function () {
                var input = document.getElementById('fileImport'), file = input.files[0];
                if (!file || file === swfu.uploaded) return Promise.resolve();
                Ext.getCmp('pFileUploadBar').updateProgress(0, '正在上传...');
                return Ext.net.upload('../Sales/FileUpload.ashx', 'fileImport', function (name) {
                    swfu.uploaded = file;
                    Ext.getCmp('pFileUploadBar').updateProgress(name ? 1 : 0, name ? '上传完成' : '上传失败');
                    if (name) { Ext.getCmp('HidNewFile').setValue('1'); Ext.getCmp('HidCheck').setValue('0'); }
                });
            }
        };
    </script>
    </form>
</body>
</html>
