/*
 * Describes one Dali command and what its reply should look like: the command byte, whether it is
 * a query, the expected reply width and value, the finish code that marks it complete, and the
 * category it belongs to.
 */
using Knx.Bus.Common;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;

namespace FalconDemo.devRes
{
    /// <summary>
    /// 定义Dali普通命令
    /// </summary>
    public struct DaliCmd
    {
        public byte nCmd;               //指令码

        public bool bIsQuery;           //是否为查询类指令

        public byte nExpRep;            //期待返回值 0-无返回结果 1-8位数据 2-16位（DT0）
        public byte nExRepValue;        //期待返回的数据（只有当nExpRep=1工作） 
                                        //(重要：nExRepValue=255代表任意，允许接收到错应答)

        public OPFinishCode ResultOP;          //当发送命令之后，返回的结果为此指定值时，认为此命令完成

        public DaliCmdType nGrpId;      //此指令的分类ID

        /// <summary>
        /// Assigns every field from its matching argument, as a struct constructor must.
        /// </summary>
        public DaliCmd(byte pCmd, bool pQuery, byte pExpRep, byte pExRepValue, OPFinishCode pOP, DaliCmdType pGrp)
        {
            nCmd = pCmd;
            bIsQuery = pQuery;
            nExpRep = pExpRep;
            nExRepValue = pExRepValue;
            ResultOP = pOP;
            nGrpId = pGrp;
        }
    }
}
