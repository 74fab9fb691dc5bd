/*
 * Sends DALI gateway commands over KNX property access, one at a time. dali_cmd_request only
 * queues a request and wakes one background thread, created on the first successful connect. That
 * thread executes requests in order, but only while the gateway flag is set and the KNX bus is up.
 * A request with a raw payload is written to the gateway and then polled for its operation status;
 * one without a payload is a plain property read. Results reach the rest of the program through
 * knxbus.On_PropResult, raised on this worker thread.
 */
using System.Collections.Generic;
using System.Threading;
using Knx.Bus.Common;
using FalconDemo.devRes;

namespace FalconDemo.knx
{
    /// <summary>
    /// DALI网关：请求排队，在后台线程逐个执行
    /// </summary>
    static class dalibus
    {
        const byte DALI_OBJECT_INDEX = 0;
        const byte OP_FINISHED = (byte)DaliCmdType.GetOpStatus;

        /// <summary>
        /// Individual address of the gateway. Every property request goes to it, so it has to be
        /// set before commands run.
        /// </summary>
        public static IndividualAddress mDaliGwPhysAddr;
        static bool mDaliBusState = false;
        static Queue<DaliCmdReq> mWaitCmd = new Queue<DaliCmdReq>();
        static Thread mDaliThread;

        public static bool DaliBusState
        {
            get { return mDaliBusState && knxbus.KnxBusState; }
        }

        /// <summary>
        /// 等待执行的请求数
        /// </summary>
        public static int WaitCmdNum
        {
            // Locked because the worker thread dequeues concurrently.
            get { lock (mWaitCmd) { return mWaitCmd.Count; } }
        }

        /// <summary>
        /// 连接网关并读取总线信息；KNX未连接时返回false
        /// </summary>
        public static bool dali_connect()
        {
            if (!knxbus.KnxBusState)
            {
                return false;
            }
            mDaliBusState = true;
            // The worker is started once and never exits; reconnecting reuses it. As a background
            // thread, it does not keep the process alive.
            if (mDaliThread == null)
            {
                mDaliThread = new Thread(dali_thread);
                mDaliThread.IsBackground = true;
                mDaliThread.Start();
            }
            // Every successful connect queues a bus information read.
            dali_cmd_request(DaliCmdType.Local_BusInfo, null);
            return true;
        }

        public static void dali_disconnect()
        {
            mDaliBusState = false;
            // Drops queued requests; a request already executing runs to its end.
            ClearWaitCmd();
        }

        public static void Dispose()
        {
            dali_disconnect();
        }

        public static void dali_cmd_request(DaliCmdType pCmd, byte[] pPara)
        {
            DaliCmdReq nReq = new DaliCmdReq();
            nReq.nCmd = pCmd;
            nReq.nPara = pPara;
            lock (mWaitCmd)
            {
                mWaitCmd.Enqueue(nReq);
                // Wakes the worker if it is waiting in Monitor.Wait. Pulse must be called while
                // the lock is held.
                Monitor.Pulse(mWaitCmd);
            }
        }

        public static void ClearWaitCmd()
        {
            lock (mWaitCmd)
            {
                mWaitCmd.Clear();
            }
        }

        private static void dali_thread()
        {
            while (true)
            {
                DaliCmdReq nReq;
                lock (mWaitCmd)
                {
                    // Re-checking the count after each wake means the worker never dequeues from
                    // an empty queue.
                    while (mWaitCmd.Count == 0)
                    {
                        Monitor.Wait(mWaitCmd);
                    }
                    nReq = mWaitCmd.Dequeue();
                }
                // Requests dequeued while disconnected are discarded, not kept for later.
                if (DaliBusState)
                {
                    dali_cmd_execute(nReq);
                }
            }
        }

        /// <summary>
        /// 本地请求读属性；其他请求写入请求属性后，按间隔读取操作状态直至完成或次数用尽
        /// </summary>
        private static void dali_cmd_execute(DaliCmdReq pReq)
        {
            DaliCmdOnce nOnce = new DaliCmdOnce();
            if (!dalicomm.CreateDaliOncebyDaliReq(pReq, ref nOnce))
            {
                return;
            }
            if (nOnce.nRawCmd == null)
            {
                dali_prop_read(nOnce);
                return;
            }

            PropReqData nProp = dali_prop_req(nOnce);
            nProp.nData = nOnce.nRawCmd.ToArray();
            if (!knxbus.PropWrite(nProp))
            {
                return;
            }

            DaliCmdReq nOpReq = new DaliCmdReq();
            nOpReq.nCmd = DaliCmdType.Local_OpResult;
            DaliCmdOnce nOpOnce = new DaliCmdOnce();
            dalicomm.CreateDaliOncebyDaliReq(nOpReq, ref nOpOnce);
            // Sleeps nWaitInterval before each status read and makes at most nWaitCnt reads. For
            // example, with a count of 5 it stops silently after five reads if no matching finish
            // code appears.
            for (int i = 0; i < nOnce.nWaitCnt; i++)
            {
                Thread.Sleep(nOnce.nWaitInterval);
                if (dali_op_finished(dali_prop_read(nOpOnce), nOnce.ResultOP))
                {
                    break;
                }
            }
        }

        private static PropReqData dali_prop_req(DaliCmdOnce pOnce)
        {
            PropReqData nProp = new PropReqData();
            nProp.nPhsyAddr = mDaliGwPhysAddr;
            nProp.nObjectIndex = DALI_OBJECT_INDEX;
            nProp.nPropId = (byte)pOnce.nPropId;
            // Start index and element count are narrowed without checks, so an element count of
            // 256 becomes 0.
            nProp.nStartIndex = (short)pOnce.nEleStartIndex;
            nProp.nElementNo = (byte)pOnce.nEleCnt;
            nProp.nDPT = pOnce.nPDT;
            return nProp;
        }

        private static byte[] dali_prop_read(DaliCmdOnce pOnce)
        {
            return knxbus.PropRead(dali_prop_req(pOnce));
        }

        /// <summary>
        /// 操作状态：应答字节后为 (模式,值) 对，模式F2的值为操作结束代码
        /// </summary>
        private static bool dali_op_finished(byte[] pStatus, OPFinishCode pResult)
        {
            if (pStatus == null)
            {
                return false;
            }
            // Byte 0 is skipped and the rest is read as (mode, value) pairs. For a 5-byte status,
            // bytes 1–2 and 3–4 are checked, and an odd trailing byte is ignored. A status shorter
            // than 3 bytes never counts as finished.
            for (int i = 1; i + 1 < pStatus.Length; i += 2)
            {
                if (pStatus[i] == OP_FINISHED && pStatus[i + 1] == (byte)pResult)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
