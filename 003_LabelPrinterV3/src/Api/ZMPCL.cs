using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LabelPrinterV3.Api
{
    /// <summary>
    /// P/Invoke declarations for ZMPCL.dll, which must be next to the executable (see CheckDll).
    /// </summary>
    public class ZMPCL
    {
        #region dll
        /// <summary>
        /// 打开端口
        /// <para>通信端口号(0=255,随机选择端口; 1=LPT1; 2=LPT2; 3=LPT3;4=COM1;5=COM2;6=COM3;7=USB)</para>
        /// <para>返回值：1为连接成功；0为连接失败；2仅对获取USB编号时有效；USB线未连接会返回-1；多打印机时pPortNumber输入asc第X打印机的端口；</para>
        /// <para>如若端口号输入0～7，当端口号未打开时则执行端口打开，当端口号已被打开也返回连接成功！因此在执行端口关闭键后，如发现端口未打开执行仍返回连接成功是正常情况。</para>
        /// </summary>
        /// <param name="portnum">通信端口 [0-255] [0]随机端口 [1]LPT1 [2]LPT2 [3]LPT3 [4]COM1 [5]COM2 [6]COM3 [7]USB </param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int OpenPort(int portnum);

        /// <summary>
        /// 设置打印速度
        /// </summary>
        /// <param name="px">速度[1-6],型号不同速度也不同。默认为2</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_SetPrintSpeed(uint px);

        /// <summary>
        /// 设置浓度
        /// </summary>
        /// <param name="id">[-10～15][0]</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_SetDarkness(uint id);

        /// <summary>
        /// 关闭端口
        /// </summary>
        /// <returns>0：端口关闭成功；1：端口关闭失败</returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ClosePort();

        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="number">打印份数。</param>
        /// <param name="cpnumber">备用参数，默认=1。一般不需要调整</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_PrintLabel(uint number, uint cpnumber);

        /// <summary>
        /// 按字体配置文件打印true type字体。驱动文件有默认配置。需要增加新的字体或配置文件， 请获取CKTextOut文件夹获取相关文档说明。
        /// </summary>
        /// <param name="x">横坐标</param>
        /// <param name="y">纵坐标</param>
        /// <param name="FHeight">字体高[0~500],0为默认字体大小</param>
        /// <param name="FWidth">字体宽 [0~255],无效参数请填0</param>
        /// <param name="FType">true type 字体名称，中文字体推荐 ”SimSun”</param>
        /// <param name="Fspin">字体旋转 [0是不旋转][1是90度][2是180度][3是270度]</param>
        /// <param name="FWeight">笔划粗细权重  [0-1000]</param>
        /// <param name="FItalic">字体斜体,0不为斜体,1为斜体</param>
        /// <param name="FUnline">下划线,0不下划线,1下划线</param>
        /// <param name="FStrikeOut">删除线,0不删除线,1删除线</param>
        /// <param name="id_name">用户自定义</param>
        /// <param name="data">要打印的内容, unicode 字符</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll", CharSet = CharSet.Unicode)]
        public static extern int ZM_DrawTextTrueTypeW
        (
        int x,
        int y,
        int FHeight,
        int FWidth,
        String FType,
        int Fspin,
        int FWeight,
        bool FItalic,
        bool FUnline,
        bool FStrikeOut,
        string id_name,
        string data
        );

        /// <summary>
        /// 打印一维条码
        /// </summary>
        /// <param name="px"> 条码左上坐标点x</param>
        /// <param name="py">条码左上坐标点y</param>
        /// <param name="pdirec"> 0正常状态print.
        /// <para>1 rolate 90</para>
        /// <para>2 rolate 180</para>
        /// <para>3 rolate 270[unsupport char print]</para>
        /// </param>
        /// <param name="pCode">条码类型编号 
        /// <para> 0 :(EAN-8) 39 34 30 31 32 33 34 35</para>
        /// <para> 1 :(CODE-128) 31 39 32 38</para>
        /// <para> 2 :(CODE-128B) 31 39 32 39</para>
        /// <para> 3 :(Codabar) 31 39 33 38</para>
        /// <para> 4 :(CODE-128C) 31 39 34 38</para>
        /// <para> 5 :(ITF-14) 31 39 34 39</para>
        /// <para> 6 :(Industrial 2/5) 31 39 35 38</para>
        /// <para> 7 :(PDF417) 31 39 35 39</para>
        /// <para> 8 :(Matrix 2/5) 31 39 36 38</para>
        /// <para> 9 :(UPC-A) 31 39 36 39</para>
        /// <para> K :(CODE-39) 31 39 37 38</para>
        /// <para> E30 :* E30 (UPC-E) 45 33 30</para>
        /// <para> E80 :(EAN-8) 45 38 30</para>
        /// <para> Q :(MaxiCode Code)(请勿使用)51</para>
        /// <para> T1 :(China Post-1)54 31 </para>
        /// <para> T2 :(China Post-2)54 32</para>
        /// <para> T3 :(RM4SCC)54 33</para>
        /// <para> UA0 :(Data Matrix) 55 41 30 </para>
        /// <para> UE0 :(QR Code) 55 45 30</para>
        /// </param>
        /// <param name="pHorizontal">条码横线宽度,[3-16]</param>
        /// <param name="pVertical">条码竖线宽度,查表[3-16]</param>
        /// <param name="pbright">条码高度</param>
        /// <param name="ptext">是否打印条码内容 0 不打印条码内容; 1 条码下方打印, 2, 条码上方打印.</param>
        /// <param name="pstr">打印的条码内容.</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawBarcode
        (
        uint px,
        uint py,
        uint pdirec,
        string pCode,
        uint pHorizontal,
        uint pVertical,
        uint pbright,
        char ptext,
        string pstr
        );

        /// <summary>
        /// 设置标签高度及间距
        /// </summary>
        /// <param name="lheight">标签（贴纸）的高度</param>
        /// <param name="gapH">标签（贴纸）纹孔的高度</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_SetLabelHeight(uint lheight, uint gapH);

        /// <summary>
        /// 设置纸张的宽度Pcxgap
        /// </summary>
        /// <param name="lwidth">标签（贴纸）的宽度</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_SetLabelWidth(uint lwidth);

        /// <summary>
        /// 清空图形缓冲区
        /// </summary>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_ClearBuffer();

        /// <summary>
        /// 绘制矩形
        /// </summary>
        /// <param name="px">矩形左上角x坐标</param>
        /// <param name="py">矩形左上角y坐标</param>
        /// <param name="thickness">矩形粗度</param>
        /// <param name="pEx">矩形右下角x坐标</param>
        /// <param name="pEy">矩形右下角y坐标</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawRectangle(uint px, uint py, uint thickness, uint pEx, uint pEy);

        /// <summary>
        /// 任意角度斜线绘制
        /// </summary>
        /// <param name="px">横线起点</param>
        /// <param name="py">竖线起点</param>
        /// <param name="pLength">横线长度</param>
        /// <param name="pH">竖线高度</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawLineOr(uint px, uint py, uint pLength, uint pH);

        /// <summary>
        /// 二维码打印函数
        /// </summary>
        /// <param name="x">条码左上角坐标x</param>
        /// <param name="y">条码左上角坐标y</param>
        /// <param name="w">条码模块宽度 [1-10]</param>
        /// <param name="v">条码模块宽度 [1-10]</param>
        /// <param name="o">纠错等级 [1-5]</param>
        /// <param name="r">旋转 [0-3]</param>
        /// <param name="m">代码模式 [0-6]</param>
        /// <param name="g">条码类型 1:QRCODE</param>
        /// <param name="s">条码宽率比  [1,2,3,4,5]</param>
        /// <param name="pstr">输出内容</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawBar2D_QR(uint x, uint y, uint w, uint v, uint o, uint r, uint m, uint g, uint s, string pstr);

        /// <summary>
        /// 二维码打印函数
        /// </summary>
        /// <param name="x">条码左上角坐标x ,[1-10]</param>
        /// <param name="y">条码左上角坐标y, [1-10]</param>
        /// <param name="w">条码模块宽度 [1-10]</param>
        /// <param name="v">条码模块宽度 [1-10]</param>
        /// <param name="s">纠错等级 [0-8]</param>
        /// <param name="c">代码模式 </param>
        /// <param name="px">CLN 0 "Auto Size"; or 指定列数1-30</param>
        /// <param name="py">ROW 0 "Auto Size"; or 指定行数 3-90</param>
        /// <param name="r">旋转 [0-3]</param>
        /// <param name="l">l = basic pygame number format mode (default mode)</param>
        /// <param name="t">t = truncated PDF417 (omits right row  indicator & stop pattern)</param>
        /// <param name="o">o = optional the symbol behaves more like a Code 128</param>
        /// <param name="pstr">输出内容</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawBar2D_Pdf417(uint x, uint y, uint w, uint v, uint s, uint c, uint px, uint py, uint r, uint l, uint t, uint o, string pstr);

        /// <summary>
        /// 删除Pcx图片
        /// </summary>
        /// <param name="pid">标志]</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_PcxGraphicsDel(string pid);

        /// <summary>
        /// 下载Pcx图片
        /// </summary>
        /// <param name="pcxname">写入打印机的Pcx图像名称(不超过8个字符，不含空格)</param>
        /// <param name="pcxpath">Pcx位图文件路径.</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_PcxGraphicsDownload(string pcxname, string pcxpath);

        /// <summary>
        /// 打印Pcx图形
        /// </summary>
        /// <param name="px">左上位置坐标x</param>
        /// <param name="py">左上位置坐标y</param>
        /// <param name="gname">写入打印机的Pcx图像名称(不超过8个字符，不含空格)</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawPcxGraphics(uint px, uint py, string gname);


        /// <summary>
        /// 按字体配置文件打印ZM PCL字体。驱动文件有默认配置。需要增加新的字体或配置文件， 请获取CKTextOut文件夹获取相关文档说明。
        /// </summary>
        /// <param name="px">横坐标</param>
        /// <param name="py">纵坐标</param>
        /// <param name="pdirec">文字输出方向</param>
        /// <param name="pFont">字体编号[4，Font12;1，Song3232;2，Song4848;3，Song6464]</param>
        /// <param name="pHorizontal">横向放大倍数[横向宽度：12*pHorizontal |或|  32 ]</param>
        /// <param name="pVertical">纵向放大倍数[纵向长度：12*pHorizontal |或|  32 ]</param>
        /// <param name="ptext">是否打印文字数  [0 不打印文字数; 1 文字下方打印, 2, 文字上方打印.]</param>
        /// <param name="pstr">本条要打印的文字.</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_DrawText(uint px, uint py, uint pdirec, uint pFont, uint pHorizontal, uint pVertical, char ptext, string pstr);

        /// <summary>
        /// RFID格式化
        /// </summary>
        /// <param name="RWMode"> RWMode //0 Read in a tag. //1写入一个标签。 //2Moving test tags. //3 Worksheet.</param>
        /// <param name="Format"></param>
        /// <param name="StartBlock">起始块</param>
        /// <param name="DataNum">扩展内存缓冲区内的字节数要传输。 不得大于128。</param>
        /// <param name="Area"></param>
        /// <param name="gname"> pstr:内存缓冲区</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_RW_RfidFormat(int RWMode, int Format, int StartBlock, int DataNum, int Area, string gname);

        /// <summary>
        /// 读取USB标签ID
        /// </summary>
        /// <param name="usbPort">USB的端口 。 1 ～ 8</param>
        /// <param name="DataBlock">读写块</param>
        /// <param name="RFPower">读卡器的输出功率的大小 (18 or 36)</param>
        /// <param name="Feed">Label feed/by (mm)</param>
        /// <param name="pUsbData">存缓冲区</param>
        /// <param name="timeout_ms">超时</param>
        /// <returns></returns>
        [DllImport("ZMPCL.dll")]
        public static extern int ZM_ReadRFTagDataUSB(int usbPort, int DataBlock, int RFPower, int Feed, StringBuilder pUsbData, int timeout_ms);
        #endregion
    }
}
