/*
 * Owns the single KNX bus connection. knx_Connect asks the user to pick a connector in a modal
 * dialog, connects, subscribes to group telegrams, and only then stores the bus, so a failed
 * attempt never becomes the current bus. Group and property calls return false or null when not
 * connected. Property traffic is reported through On_PropResult on the calling thread, which for
 * DALI requests is the dalibus worker thread.
 */
using System;
using System.Windows.Forms;
using Knx.Bus.Common;
using Knx.Falcon.Sdk;
using FalconDemo.devRes;
using FalconDemo.Falcon;
using FalconDemo.ViewModel;

namespace FalconDemo.knx
{
    /// <summary>
    /// KNX总线：经选定的接口连接，组写及属性读写
    /// </summary>
    static class knxbus
    {
        static Bus mBus;

        /// <summary>
        /// 收到组报文（含发送者地址）
        /// </summary>
        public static event Func<GroupValueEventArgs, int> On_Broadcast;

        /// <summary>
        /// 属性应答：读时 nData 为 null，写时为写入的数据
        /// </summary>
        public static event Func<byte[], PropReqData, int> On_PropResult;

        public static bool KnxBusState
        {
            // True only after a successful knx_Connect and while the bus reports itself connected.
            get { return mBus != null && mBus.IsConnected; }
        }

        public static bool knx_Connect()
        {
            ConnectMgm nConnectMgm = new ConnectMgm();
            if (nConnectMgm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            Bus nBus = new Bus(nConnectMgm._selectedConnectorParameter.Parameter);
            try
            {
                nBus.Connect();
            }
            catch (InvalidOperationException e)
            {
                // Only InvalidOperationException is caught and shown; other exceptions from
                // Connect propagate to the caller.
                MessageBox.Show(e.Message);
                return false;
            }
            nBus.GroupValueReceived += Bus_GroupValueReceived;
            mBus = nBus;
            return true;
        }

        public static void knx_Disconnect()
        {
            if (mBus != null)
            {
                mBus.Dispose();
            }
        }

        public static void Dispose()
        {
            knx_Disconnect();
        }

        private static void Bus_GroupValueReceived(object sender, GroupValueEventArgs e)
        {
            // The int returned by handlers is ignored.
            On_Broadcast?.Invoke(e);
        }

        public static bool BusOnGroupWrite(GROUP_INFO pGroupInfo)
        {
            if (!KnxBusState)
            {
                return false;
            }
            mBus.WriteGroupValue(pGroupInfo.nGroupAddr, pGroupInfo.nGroupValue, pGroupInfo.nPriority);
            return true;
        }

        /// <summary>
        /// 读属性，应答经 On_PropResult 通告；未连接或无应答时为 null
        /// </summary>
        public static byte[] PropRead(PropReqData pReq)
        {
            if (!KnxBusState)
            {
                return null;
            }
            byte[] nData;
            try     //总线可能在其他线程断开
            {
                nData = mBus.ReadProperty(pReq.nPhsyAddr, pReq.nObjectIndex, pReq.nPropId, pReq.nStartIndex, pReq.nElementNo);
            }
            catch (InvalidOperationException)
            {
                // A failed read returns null without raising On_PropResult.
                return null;
            }
            On_PropResult?.Invoke(nData, pReq);
            return nData;
        }

        /// <summary>
        /// 写属性 pReq.nData，写入的数据经 On_PropResult 通告
        /// </summary>
        public static bool PropWrite(PropReqData pReq)
        {
            if (!KnxBusState)
            {
                return false;
            }
            try
            {
                mBus.WriteProperty(pReq.nPhsyAddr, pReq.nObjectIndex, pReq.nPropId, pReq.nStartIndex, pReq.nElementNo, pReq.nData);
            }
            catch (InvalidOperationException)
            {
                // A failed write returns false without raising On_PropResult.
                return false;
            }
            On_PropResult?.Invoke(pReq.nData, pReq);
            return true;
        }
    }
}
