/*
 * Runs a background send loop for SMS tasks. Start launches WorkProcess on a new thread. On each
 * pass the loop asks the task store for an enumerator and takes a task only if the element reached
 * is in Wait state. It marks that task Sending and saves it, calls ISMSService.SendSMS, then saves
 * it again as Complete or Fail with the finish time and the service message. Progress goes out
 * through TrigglingMessage, per-task results through SMSTaskDone and lifecycle through
 * CenterRunning and CenterStopped. All of these are raised on the worker thread, so WinForms
 * subscribers must marshal to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SelbeDor.MarketingPlatform.SMS;
using SelbeDor.MarketingPlatform.SMS.Data;
using System.Collections;

namespace SelbeDor.MarketingPlatform.SMS
{
    /// <summary>
    /// 程序运行的任务管理器
    /// </summary>
    class MissionCenter
    {
        /// <summary>
        /// Task store: it supplies the enumerator the loop polls and the Put that saves a task's
        /// changed state.
        /// </summary>
        protected CreateTaskCollectoinHandle CreateWaitTaskTable;
        protected ISMSService SMSService;
        /// <summary>
        /// WorkProcess clears this on entry and Stop sets it; the loop reads it only at the top of
        /// each pass.
        /// </summary>
        protected bool StopFlag;

        public MissionCenter(ISMSService svr, CreateTaskCollectoinHandle CreateTaskTable)
        {
            CreateWaitTaskTable = CreateTaskTable;
            SMSService = svr;
        }

        public event WorkProcessMessageEventHandle TrigglingMessage;
        protected virtual void OnTrigglingMessage(WorkProcessMessage msg)
        {
            if (TrigglingMessage != null) TrigglingMessage(msg);
        }

        public event EventHandler SMSTaskDone;
        private void OnSMSTaskDone(SMSTask task, bool result, string resultMessage)
        {
            // The task itself is passed as sender, so handlers cast sender to SMSTask and e to
            // SMSResultEventArgs.
            if (SMSTaskDone != null) SMSTaskDone(task, new SMSResultEventArgs(result, resultMessage));
        }

        public event EventHandler CenterRunning;
        protected virtual void OnCenterRunning()
        {
            if (CenterRunning != null) CenterRunning(this, EventArgs.Empty);
        }
        public event EventHandler CenterStopped;
        protected virtual void OnCenterStopped()
        {
            if (CenterStopped != null) CenterStopped(this, EventArgs.Empty);
        }

        /// <summary>
        /// 启动任务中心，在单独的线程中运行
        /// </summary>
        public void Start()
        {
            Thread t = new Thread(WorkProcess);
            // The calling thread is passed as the thread argument. Each Start creates another
            // worker, so two Starts give two loops sharing StopFlag and the task store.
            t.Start(Thread.CurrentThread);
        }

        /// <summary>
        /// 工作处理过程
        /// </summary>
        /// <param name="startInfo">调用线程</param>
        private void WorkProcess(object startInfo)
        {
            Thread ownThread = startInfo as Thread;
            OnCenterRunning();
            WorkProcessMessage msg = new WorkProcessMessage(WorkProcessMessage.INFO, "发送服务启动...");
            
            this.OnTrigglingMessage(msg);

            StopFlag = false;
            while (StopFlag == false)
            {
                //- find wait task to do
                SMSTask waitTask = GetWaitTask(CreateWaitTaskTable.GetEnumerator());
                // if no task, wait a short time to search again.
                if (waitTask == null)
                {
                    // A null message is raised on idle passes and before each send, so
                    // TrigglingMessage handlers must accept null.
                    this.OnTrigglingMessage(null);
                    Thread.Sleep(700);
                    continue;
                }

                waitTask.CurrentState = SMSTask.TaskState.Sending;
                // Saving the Sending state before the call keeps the task from being picked again,
                // because GetWaitTask returns only Wait tasks.
                CreateWaitTaskTable.Put(waitTask);
                
                this.OnTrigglingMessage(null);
                WorkProcessMessage doMsg = new WorkProcessMessage(WorkProcessMessage.INFO,
                     string.Format("Ready call " + "s_da1d6979-3d93-4122-a697-651796911b3a" + " for the task '{0}'", waitTask.SMSTaskName));
                this.OnTrigglingMessage(doMsg);
                bool result;
                string resultMessage;
                // The bool return decides success or failure; the out result appears only in the
                // error text.
                bool sendResult = SMSService.SendSMS(waitTask.ToMobiles, waitTask.SMSContent, out result, out resultMessage);
                if (sendResult == false)
                {
                    WorkProcessMessage errMsg = new WorkProcessMessage(WorkProcessMessage.ERROR,
                        string.Format("ERROR-Send faild for the task '{0}', because:{1}, ${2}", waitTask.SMSTaskName, resultMessage, result ));
                    this.OnTrigglingMessage(errMsg);

                    // On failure a null message is stored as empty; on success resultMessage is
                    // stored as returned, possibly null.
                    if (resultMessage == null) resultMessage = string.Empty;
                    waitTask.CurrentState = SMSTask.TaskState.Fail;
                    SaveResult(waitTask, resultMessage);

                    this.OnSMSTaskDone(waitTask, false, "提交发送服务失败，信息" + resultMessage );
                }
                else
                {
                    WorkProcessMessage okMsg = new WorkProcessMessage(WorkProcessMessage.INFO,
                        string.Format("Call " + "s_da1d6979-3d93-4122-a697-651796911b3a" + " successful for the task '{0}'", waitTask.SMSTaskName));
                    this.OnTrigglingMessage(okMsg);

                    waitTask.CurrentState = SMSTask.TaskState.Complete;
                    SaveResult(waitTask, resultMessage);

                    this.OnSMSTaskDone(waitTask, true, null);
                }
            } //end

            this.OnTrigglingMessage( new WorkProcessMessage( WorkProcessMessage.INFO , "" ) );
            this.OnTrigglingMessage( new WorkProcessMessage( WorkProcessMessage.INFO, "发送服务停止" ) );

            this.OnCenterStopped();
        }

        /// <summary>
        /// 停止任务中心: the worker ends after the task it is sending.
        /// </summary>
        public void Stop()
        {
            StopFlag = true;
        }

        #region Other Fun/ or Methods

        /// <summary>
        /// Writes the task's final state, time and result back to the task store.
        /// </summary>
        private void SaveResult(SMSTask task, string resultMessage)
        {
            task.DoneTime = DateTime.Now;
            task.ResultMessage = resultMessage;
            CreateWaitTaskTable.Put(task);
        }

        /// <summary>
        /// 获取第一个出现等待发送的任务，如果没有返回null
        /// </summary>
        /// <param name="taskTable"></param>
        /// <returns></returns>
        private static SMSTask GetWaitTask(IEnumerator taskTable)
        {
            lock (taskTable)
            {
                // Each call advances the enumerator one step (Reset is called when MoveNext
                // reports the end) and inspects only that element. A non-Wait task there returns
                // null, and WorkProcess then sleeps 700 ms before trying again.
                if (!taskTable.MoveNext()) taskTable.Reset();
                if (taskTable.Current == null) return null;
                if (!(taskTable.Current as SMSTask).CurrentState.Equals(SMSTask.TaskState.Wait)) return null;
                return taskTable.Current as SMSTask;
            }
        }

        #endregion


    }
}
