namespace AliBee.SmsSender
{
    /// <summary>
    /// 短厅短信发送类接口
    /// </summary>
    interface ISmsSenderFactory
    {
        /// <summary>
        /// 检测短信内容
        /// </summary>
        /// <param name="content"></param>
        /// <returns>false为检测未通过</returns>
        bool CheckContent(string content);

        /// <summary>
        /// Text describing why a content check failed.
        /// </summary>
        string ContentErrorMessage();

        bool SetSendData(string mobileNum, string content);

        /// <summary>
        /// Success and GetResultMsg report the outcome of this call.
        /// </summary>
        void SendSmsOpration();

        /// <summary>
        /// 获取结果消息
        /// </summary>
        /// <returns></returns>
        string GetResultMsg();

        /// <summary>
        /// 发送是否成功
        /// </summary>
        /// <returns></returns>
        bool Success();
    }
}
