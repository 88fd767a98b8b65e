/*
 * Holds the settings for a talker on the Ali web site as plain get/set properties with no
 * validation, so every value starts at its type's default until a caller assigns it.
 */
namespace X.CommLib.AliBaBa.Talkers.AliCnWebTalkers
{
    /// <summary>
    /// Ali网站Talker的参数类
    /// </summary>
    public class AliCnWebTalkParams
    {
        /// <summary>
        /// Null until Receiver is set; the setter stores null or empty text unchanged.
        /// </summary>
        private string _receiver;
        /// <summary>
        /// Like the other int fields, starts at 0 and takes any value, negative included, since no
        /// setter checks its range.
        /// </summary>
        private int _closeDelayed;
        private bool _afterClose;
        private int _talkWaitTime;
        /// <summary>
        /// Null by default; the property hands out and keeps the same array reference, so a caller
        /// changing elements afterwards changes what these parameters hold.
        /// </summary>
        private string[] m_messages;
        private int _sendInterval;
        /// <summary>
        /// Both flags start false because the empty constructor sets nothing.
        /// </summary>
        private bool _ieVisible;
        private bool _hiddenSender;
        /// <summary>
        /// 接收方
        /// </summary>
        public string Receiver
        {
            get { return _receiver; }
            set { _receiver = value; }
        }
        /// <summary>
        /// 延迟关闭
        /// </summary>
        public int CloseDelayed
        {
            get { return _closeDelayed; }
            set { _closeDelayed = value; }
        }
        /// <summary>
        /// 发送后关闭否
        /// </summary>
        public bool AfterClose
        {
            get { return _afterClose; }
            set { _afterClose = value; }
        }
        /// <summary>
        /// 联系延迟时间
        /// </summary>
        public int TalkWaitTime
        {
            get { return _talkWaitTime; }
            set { _talkWaitTime = value; }
        }

        /// <summary>
        /// 发送的消息
        /// </summary>
        public string[] Messages
        {
            get { return m_messages; }
            set { m_messages = value; }
        }
        /// <summary>
        /// 发送消息间隔
        /// </summary>
        public int SendInterval
        {
            get { return _sendInterval; }
            set { _sendInterval = value; }
        }
        /// <summary>
        /// IE可见否
        /// </summary>
        public bool IeVisible
        {
            get { return _ieVisible; }
            set { _ieVisible = value; }
        }

        /// <summary>
        /// 是否隐藏发送人
        /// </summary>
        public bool HiddenSender
        {
            get { return _hiddenSender; }
            set { _hiddenSender = value; }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public AliCnWebTalkParams()
        {
        }
    }
}
