/*
 * Draws a text progress bar on the console line below a title and redraws it in place. Each
 * constructor prints the title, records the cursor position and draws a 0% bar there. SetStep and
 * RunTask then advance the percentage and redraw at that saved position. With a known maximum,
 * progress counts whole steps and is capped at 100%; without one, each step adds a fixed 0.01
 * percent.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using X.CommLib.Configs;
using X.CommLib.Extends;

namespace X.CommLib.Consoles
{
    /// <summary>
    ///     处理进度条
    /// </summary>
    public sealed class ProcessCtrl
    {
        /// <summary>
        /// Zero when the title-only constructor is used, which puts SetStep into the
        /// fixed-increment mode.
        /// </summary>
        private readonly int _maxStep;

        /// <summary>
        ///     所有百分比在上一行开始位置
        /// </summary>
        private readonly Point _percentProcessPoint;

        /// <summary>
        ///     计算百分比大小步骤
        /// </summary>
        private double _percentStep;

        /// <summary>
        ///     百分比提示字符起始位置
        /// </summary>              

        private readonly Point _percentStrPoint;

        /// <summary>
        ///     启动进度条函数
        /// </summary>
        private static void Test()
        {
            var processCtrl = new ProcessCtrl("test process Ctrl", 100);

            for (var i = 0; i <= 100; ++i)
            {
                processCtrl.SetStep(1);

                System.Threading.Thread.Sleep(200);
            }
        }

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="maxStep">最大值</param>
        public ProcessCtrl(string title, int maxStep)
        {
            Console.WriteLine(title);

            // Captured after the title's line break, so every redraw lands on the line directly
            // under the title and overwrites whatever is there.
            _percentStrPoint = new Point(Console.CursorLeft, Console.CursorTop);

            DrawProgress(_percentStep, _percentStrPoint, _percentProcessPoint);

            _maxStep = maxStep;
        }

        /// <summary>
        ///     不定个数步骤
        /// </summary>
        /// <param name="title">标题</param>
        public ProcessCtrl(string title)
        {
            Console.WriteLine(title);

            _percentStrPoint = new Point(Console.CursorLeft, Console.CursorTop);

            DrawProgress(_percentStep, _percentStrPoint, _percentProcessPoint);

            _percentProcessPoint.Y = Console.CursorTop;
        }

        /// <summary>
        ///     未知最大值
        /// </summary>
        public int MaxValue => _maxStep;

        /// <summary>
        ///     计算步骤百分比
        /// </summary>
        /// <param name="curStep">当前步骤</param>
        /// <param name="maxVal">最大值</param>
        private static double CountStepPrecent(int curStep, int maxVal)
        {
            // Example: step 3 of 4 gives 75, a step beyond the maximum gives 100, and a maximum of
            // 0 or less gives 0.
            return maxVal <= 0 ? 0 : Math.Min(100.0, curStep * 100.0 / maxVal);
        }

        /// <summary>
        ///     获得完整的进度条
        /// </summary>
        /// <param name="maxLen">最大长度</param>
        /// <param name="precent">当前百分比</param>
        /// <param name="drawLetter">画进度条字母</param>
        private static string GetProcessString(int maxLen, double precent, char drawLetter)
        {
            // Filled length: 30% of a 50-character bar gives 15. Because the loop fills indexes 0
            // through curLen, 16 characters are filled, and even 0% shows one filled character.
            var curLen = (int)(precent * maxLen / 100);

            var processStr = string.Empty;

            for (var i = 0; i < maxLen; ++i)
                processStr = processStr.AppendString(i <= curLen ? drawLetter : ' ');

            // The percentage is printed with two decimals, for example "30.00%".
            return $"[{processStr}]{precent * 100 / 100.0f:F2}%";
        }

        /// <summary>
        ///     绘制下载进度条函数
        /// </summary>
        /// <param name="processPoint">进度条起始位置</param>
        /// <param name="percentStep">当前步骤百分比</param>
        /// <param name="c">用于填充的字符</param>
        private static void DrawProgress(Point processPoint, double percentStep, char c)
        {
            Console.CursorTop = processPoint.Y;
            Console.CursorLeft = processPoint.X;
            Console.Write(GetProcessString(Console.WindowWidth - 15, percentStep, c));
        }

        /// <summary>
        ///     绘制出进度条，将参数传入线程中 执行
        /// </summary>
        /// <param name="percentStep">设置的百分比</param>
        /// <param name="processPoint">进度条起始位置</param>
        /// <param name="titlePoint">百分比提示字符起始位置</param>
        private void DrawProgress(double percentStep, Point titlePoint, Point processPoint)
        {
            Console.CursorTop = titlePoint.Y;
            Console.CursorLeft = titlePoint.X;

            // The bar width is the window width minus 15, which leaves room for the brackets and
            // the percentage text. Only titlePoint positions the cursor.
            Console.Write(GetProcessString(Console.WindowWidth - 15, percentStep, '■'));
        }

        /// <summary>
        ///     依次运行任务，每完成一个前进一步
        /// </summary>
        /// <param name="tasks">任务</param>
        public void RunTask(params MethodInvoker[] tasks)
        {
            // Tasks run in order on the calling thread, and the bar moves only after each task
            // returns. An exception from a task stops the remaining tasks.
            foreach (var task in tasks)
            {
                task();

                SetStep(1);
            }
        }

        /// <summary>
        ///     设置步骤完成进度
        /// </summary>
        /// <param name="step">当前步骤</param>
        public void SetStep(int step)
        {
            if (MaxValue <= 0)
            {
                // Without a maximum, each call adds 0.01 percent, so 100 calls show 1.00%.
                _percentStep += 0.01f;

                DrawProgress(_percentStep, _percentStrPoint, _percentProcessPoint);
            }
            else
            {
                // The stored percentage is turned back into a whole step count before the step is
                // added. With a maximum of 4 at 50%, the rounding gives 2, plus 1 makes step 3,
                // which becomes 75%.
                var curStep = (int)Math.Round(_percentStep * MaxValue / 100) + step;

                _percentStep = CountStepPrecent(curStep, MaxValue);

                DrawProgress(_percentStep, _percentStrPoint, _percentProcessPoint);
            }
        }
    }
}
