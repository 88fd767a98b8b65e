/*
 * Base for interactive console commands and for the menu that runs them. Run clears the screen
 * while keeping the window title, prints the lines of Helper as a starred block, calls the
 * subclass's RunCommand and then waits for a key. Static helpers write coloured text at optional
 * cursor positions, count seconds, and loop on ReadLine until the user picks a listed key or Q.
 * ConsoleMenuCommand is itself a command: its RunCommand maps a key derived from each child's
 * MenuName to that child and keeps running chosen commands until Q is entered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;

using X.CommLib.Configs;
using X.CommLib.Extends;

namespace X.CommLib.Consoles
{
    /// <summary>
    ///     控制台命令
    /// </summary>
    public abstract class ConsoleCommand
    {
        private static WriteCustomerMessageFunc _messageFunc; //写提示信息函数
        private static Action<int> _lineSpace; //换行并且输入空格

        /// <summary>
        ///     运行命令
        /// </summary>
        protected abstract void RunCommand();

        /// <summary>
        ///     菜单名称描述
        /// </summary>
        public virtual string MenuName
        {
            get
            {
                // Subclasses that don't override this take their menu text from the runtime type
                // name. ConsoleMenuCommand derives each command's selection key from this text.
                return GetType().Name.FormatSplitWords(' ');
            }
        }

        /// <summary>
        ///     显示菜单头
        /// </summary>
        protected void ShowMenuHead()
        {
            // The title is saved and put back around the clear, so the screen is wiped but the
            // window keeps its title.
            var title = Console.Title;

            Console.Title = string.Empty;

            Console.Clear();

            Console.Title = title;
        }

        /// <summary>
        ///     设置输出控制台宽度，高度
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="width">宽度，为0 则不设置</param>
        /// <param name="height">高度，为0 则不设置</param>
        /// <param name="showVer">是否显示版本</param>
        public static void SetConsole(string title, int width = 0, int height = 0, bool showVer = true)
        {
            Console.Title = title;

            // The window is resized only when both sizes are positive; a zero in either keeps the
            // current size.
            if (width > 0 && height > 0)
                Console.SetWindowSize(width, height);

            if (!showVer) return;

            // Reads the title back from the console, so the greeting shows the title just set.
            WriteMessageLine($"Welcome to {Console.Title}");
        }

        /// <summary>
        ///     运行带提示菜单命令集合
        /// </summary>
        /// <param name="title">提示信息</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="showVer">是否显示版本</param>
        /// <param name="commands">运行命令列表</param>
        public static void RunCommands(string title, int width, int height, ConsoleCommand[] commands, bool showVer = true)
        {
            // A null or empty list returns before anything is written, leaving the title and
            // window size unchanged.
            if (null == commands || commands.Length <= 0) return;

            SetConsole(title, width, height, showVer);

            // The prompt shown while waiting for a menu choice is built from the title set above.
            new ConsoleMenuCommand($"@ {Console.Title} >", commands).Run();
        }

        /// <summary>
        ///     运行单一命令
        /// </summary>
        /// <param name="command">命令</param>
        public static void RunSingleCommand(ConsoleCommand command)
        {
            // Unlike RunCommands, this sets neither the title nor the window size; the greeting
            // uses whatever title the console already has.
            WriteMessageLine($"Welcome to {Console.Title}");
            RunCommand(command);
        }

        /// <summary>
        ///     运行控制台
        /// </summary>
        protected void RunConsole()
        {
            // The subclass work runs first; the key wait afterwards keeps its output on screen
            // until the user dismisses it.
            RunCommand();

            Console.WriteLine("\nPress any key to return...");

            Console.ReadKey();
        }

        /// <summary>
        ///     运行
        /// </summary>
        public void Run()
        {
            // Clearing comes first, so the help block and the command's output both start on an
            // empty screen.
            ShowMenuHead();
            ShowHelper();
            RunConsole();
        }

        /// <summary>
        ///      运行一个命令
        /// </summary>
        public static void RunCommand(ConsoleCommand command)
        {
            command.Run();

            // Dispose is called only after Run returns, and only for commands that implement
            // IDisposable.
            var isDisposable = command is IDisposable;

            if (!isDisposable) return;

            ((IDisposable)command).Dispose();
        }

        /// <summary>
        ///     写自定义信息
        /// </summary>
        /// <param name="func">委托程序</param>
        /// <param name="message">输出消息</param>
        public static void WriteCustomerMessage(WriteCustomerMessageFunc func, string message,
            ConsoleColor? color = null, int? top = null, int? left = null)
        {
            // The current colour is saved so it can be restored at the end; white is used when no
            // colour is given.
            var defaultColor = Console.ForegroundColor;

            Console.ForegroundColor = color ?? ConsoleColor.White;

            // A null top or left keeps the current cursor row or column. A position outside the
            // buffer throws ArgumentOutOfRangeException here, before the try block is reached.
            var topSaved = top ?? Console.CursorTop;
            var leftSaved = left ?? Console.CursorLeft;

            Console.CursorTop = topSaved;
            Console.CursorLeft = leftSaved;

            try
            {
                // An exception from the writer is reported by printing only its message and does
                // not propagate, so the colour is still restored below.
                func(message);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            Console.ForegroundColor = defaultColor;
        }

        /// <summary>
        ///     显示错误信息
        /// </summary>
        /// <param name="color">写消息颜色</param>
        /// <param name="top">光标移动位置</param>
        /// <param name="left">光标移动位置</param>
        /// <param name="message">提示信息</param>
        public void WriteErrorMessage(string message, ConsoleColor color = ConsoleColor.DarkRed,
            int top = -1, int left = -1)
        {
            // Negative coordinates, which are the defaults, become null, and null leaves the
            // cursor where it is.
            WriteCustomerMessage(WriteText, message, color, top < 0 ? (int?)null : top, left < 0 ? (int?)null : left);
        }

        /// <summary>

        ///     写行尾
        /// </summary>
        /// <param name="len">长度</param>
        protected void WriteLines(int len)
        {
            var tag = string.Empty;

            // Builds a rule of len '=' characters. A len of zero or less prints an empty line.
            for (var i = 0; i < len; ++i)
                tag += "=";

            Console.WriteLine(tag);
        }

        /// <summary>
        ///     运行一个进度条加控制台的控制台方法调用者
        /// </summary>
        /// <param name="title">进度条标题</param>
        /// <param name="methodInvokers">方法调用者</param>
        protected void ProcessMethodInvoker(string title, params MethodInvoker[] methodInvokers)
        {
            // The bar's maximum is the number of invokers, and each finished invoker advances it
            // by one step, so four invokers move it 25% at a time. They run in order on the
            // calling thread.
            new ProcessCtrl(title, methodInvokers.Length).RunTask(methodInvokers);
        }

        /// <summary>
        ///     写消息 不会自动进行换行
        /// </summary>
        /// <param name="message">输出信息</param>
        /// <param name="color">字体颜色</param>
        /// <param name="top">写字位置 Y 轴</param>
        /// <param name="left">写字位置 X 轴</param>
        public static void WriteMessage(string message, ConsoleColor? color = null, int? top = null, int? left = null)
        {
            var defaultColor = Console.ForegroundColor;

            Console.ForegroundColor = color ?? ConsoleColor.White;

            // The cursor is moved only for non-null coordinates, and the text is written without a
            // line break.
            Console.CursorTop = top ?? Console.CursorTop;
            Console.CursorLeft = left ?? Console.CursorLeft;

            Console.Write(message);

            Console.ForegroundColor = defaultColor;
        }

        /// <summary>
        ///     写一行消息会自动换行
        /// </summary>
        /// <param name="message">输出信息</param>
        /// <param name="color">字体颜色</param>
        /// <param name="top">写字位置 Y 轴</param>
        /// <param name="left">写字位置 X 轴</param>
        public static void WriteMessageLine(string message, ConsoleColor? color = null, int? top = null, int? left = null)
        {
            // The line break is written after WriteMessage has restored the previous colour.
            WriteMessage(message, color, top, left);

            Console.WriteLine();
        }

        /// <summary>
        ///     显示错误
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="error">错误提示</param>
        public static void ShowErrorMessage(string title, Exception error)
        {
            // The colour is set back to white at the end, not to whatever colour was active
            // before.
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine($"{title} Error : {error.Message}");

            Console.ForegroundColor = ConsoleColor.White;
        }

        /// <summary>
        ///     延时等待
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="time">延时时间</param>
        /// <param name="desc">是否递减</param>
        protected static bool WaitTimeLeave(string title, int time = 10, bool desc = true)
        {
            Console.Write($"{title}");

            // Counts from time down to 0, or from 0 up to time, so there are time + 1 passes of
            // about one second each. With the default of 10, that is 11 passes, roughly 11
            // seconds.
            for (var i = desc ? time : 0; desc ? i >= 0 : i <= time; i += desc ? -1 : 1)
            {
                Console.Write($"{i}");
                WriteMessage("s");
                System.Threading.Thread.Sleep(1000);
                // Character 13 is a carriage return. The cursor goes back to the start of the
                // line, the line is blanked for the width of the title, the number and "s", and
                // the cursor returns again so the next number overwrites it.
                WriteMessage(((char)13).ToString());
                WriteMessage("".PadLeft($"{title}{i}s".Length, ' '));
                WriteMessage(((char)13).ToString());
            }

            // The result is always true.
            return true;
        }

        /// <summary>
        ///     等待用户选择选项
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="attachQuit">是否附加退出选项</param>
        /// <param name="options">可选选项</param>
        protected static int WaitSelectOption<T>(string title, T[] options, bool attachQuit = true, int space = 2)
        {
            // Each option must be an enum value. Its Descript() text supplies the key through
            // ToKey(), and its ToString() name becomes the displayed text.
            var opts = options.ToList().ConvertAll(op => new KeyValuePair<char, string>((op as Enum).Descript().ToKey(), op.ToString()));

            return WaitSelectOption(title, opts, attachQuit, space).ToInt() - '0';
        }

        /// <summary>
        ///     等待输入选项
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="options">可选跳转集合</param>
        /// <param name="attachQuit">是否添加退出键</param>
        protected static char WaitSelectOption(string title, List<KeyValuePair<char, string>> options, bool attachQuit = true, int space = 2)
        {
            var keyList = new List<char>();

            // Resolves duplicate keys: a key already taken, met at index i, is shifted up by i + 1
            // characters, so keys 'A' and 'A' at indexes 0 and 1 become 'A' and 'C'. The shifted
            // key is recorded but not checked again, so if it still collides, ToDictionary below
            // throws ArgumentException.
            var gencKey = new Func<char, int, char>((c, i) =>
             {
                 if (keyList.Contains(c))
                     c += (char)(i + 1);

                 keyList.Add(c);

                 return c;
             });

            for (var i = 0; i < options.Count; ++i)
            {
                var opt = options[i];
                opt = new KeyValuePair<char, string>(gencKey(opt.Key, i), opt.Value);
                // The caller's list is rewritten in place, so after the call it holds the adjusted
                // keys.
                options[i] = opt;
            }

            return WaitSelectOption(title, options.ToDictionary(k => k.Key, v => v.Value), attachQuit, space);
        }
        /// <summary>
        ///     等待用户选择选项
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="attachQuit">是否附加退出选项</param>
        /// <param name="space">空格数</param>
        /// <param name="options">可选选项</param>
        protected static char WaitSelectOption(string title, Dictionary<char, string> options, bool attachQuit = true, int space = 2)
        {
            // Options are indented by this many blanks when listed.
            var spaceStr = "".PadLeft(space);

            _messageFunc = WriteText;
            _lineSpace = WriteLineSpace;

            // Loops until a valid key is read. The title and all options are printed again on
            // every pass, including after an error.
            while (true)
            {
                if (!string.IsNullOrWhiteSpace(title))
                    Console.WriteLine(title);

                options.ToList().ForEach(key => Console.WriteLine(string.Concat(spaceStr, $"{key.Key}:{key.Value}")));

                if (attachQuit)
                    Console.WriteLine(string.Concat(spaceStr, "Q:Quit"));

                var readKey = Console.ReadLine();

                // Blank input, or input longer than one character, prompts again without an error
                // message.
                if (string.IsNullOrWhiteSpace(readKey) || readKey.Length > 1) continue;

                // Input is upper-cased before the comparison, so it can match only keys stored as
                // upper-case characters. For example, 'y' selects the key 'Y', and the upper-case
                // key is returned.
                if (options.Keys.Any(key => key.ToString().Equals(readKey.ToUpper())))
                    return char.Parse(readKey.ToUpper());

                // Options are checked first, so an option keyed 'Q' takes priority over quitting.
                if (attachQuit && readKey.ToUpper().Equals("Q"))
                    return 'Q';

                ShowErrorMessage("Please input key! Error:" + readKey);
            }
        }

        /// <summary>
        ///     写信息
        /// </summary>
        /// <param name="msg">错误信息</param>
        private static void WriteText(string msg)
        {
            Console.Write(msg);
        }

        /// <summary>
        ///     空格
        /// </summary>
        /// <param name="line">当前行数</param>
        private static void WriteLineSpace(int line)
        {
            Console.WriteLine();
        }

        /// <summary>
        ///     等待键入任意键
        /// </summary>
        /// <param name="title">标题</param>
        protected static void WaiteAnyKey(string title)
        {
            Console.Write("\n" + title);

            Console.ReadKey();
        }

        /// <summary>
        ///     获取文本键入
        /// </summary>
        /// <param name="title">标题</param>
        /// <param name="defPath">默认的结果</param>
        protected static string GetEntryString(string title, string defPath = null)
        {
            while (true)
            {
                if (!string.IsNullOrWhiteSpace(title))
                {
                    Console.WriteLine(title);
                    Console.WriteLine($"If input empty, will use default path:{defPath}");
                }

                // Returns on the first line read: blank input gives defPath, which may be null,
                // and any other input is returned as typed. The default hint is shown only when a
                // title is given.
                var readKey = Console.ReadLine();

                if (string.IsNullOrWhiteSpace(readKey))
                    return defPath;

                if (!string.IsNullOrWhiteSpace(readKey))
                    return readKey;
            }
        }

        /// <summary>
        ///     显示的错误信息
        /// </summary>
        /// <param name="message">错误信息</param>
        protected static void ShowErrorMessage(string message)
        {
            WriteMessageLine(message, ConsoleColor.Red);
        }

        /// <summary>
        ///     获取问题回答 Y/N问题
        /// </summary>
        /// <param name="question">问题</param>
        /// <param name="warn">是否警告</param>
        protected static bool GetQuestionAnswer(string question, bool warn = false)
        {
            // Y and N are stored in upper case, so a lower-case reply also matches. With
            // attachQuit left on, Q is accepted too and counts as not Yes.
            var answer = WaitSelectOption(question, new Dictionary<char, string> { { 'Y', "Yes" }, { 'N', "No" } }).ToString().ToUpper();

            // Without warn, or on Yes, the answer is returned as is. With warn, a non-Yes answer
            // leads to a confirmation of that answer: only No there turns it into Yes.
            if (!warn || answer.ToUpper().Equals("Y")) return answer.ToUpper().Equals("Y");

            var confirm = WaitSelectOption("Anser error! Are you sure? ",
                new Dictionary<char, string> { { 'Y', "Yes" }, { 'N', "No" } }).ToString().ToUpper();

            return confirm.ToUpper().Equals("N");
        }

        /// <summary>
        ///     显示字符串
        /// </summary>
        public void ShowHelper()
        {
            // The Helper text is split on '\n', blank lines are dropped, and each remaining line
            // gets a " * " prefix. A null Helper result prints nothing.
            var helps =
                (Helper() ?? string.Empty).Split('\n').Where(s => !string.IsNullOrWhiteSpace(s)).ToArray()
                    .Select(line => $" * {line}")
                    .Cast<object>()
                    .ToArray();

            // HaveItem decides whether the separator rule of 100 '=' characters is printed before
            // the help lines.
            if (helps.HaveItem()) WriteLines(100);

            foreach (var t in helps)
                Console.WriteLine(t);
        }

        /// <summary>
        ///     获取帮助信息
        /// </summary>
        public virtual string Helper()
        {
            return null;
        }

        /// <summary>
        ///     写消息函数
        /// </summary>
        /// <param name="message">消息</param>
        public delegate void WriteCustomerMessageFunc(string message);
    }

    /// <summary>
    ///     控制台菜单命令
    /// </summary>
    public class ConsoleMenuCommand : ConsoleCommand
    {
        /// <summary>
        /// Child commands in menu order. They are also the source of the selection keys, which are
        /// rebuilt on every menu pass.
        /// </summary>
        private readonly ConsoleCommand[] _commands;

        private readonly string _title;
        /// <summary>
        /// Static, so the writer chosen on the first call is shared by every menu instance.
        /// </summary>
        private static Action<string> _consoleTitle;

        /// <summary>
        ///     构造函数
        /// </summary>
        /// <param name="title">菜单标题</param>
        /// <param name="commands">命令</param>
        public ConsoleMenuCommand(string title, ConsoleCommand[] commands)
        {
            _title = title;
            _commands = commands;
        }

        /// <summary>
        ///     菜单名称描述
        /// </summary>
        public override string MenuName
        {
            get
            {
                return _title;
            }
        }

        /// <summary>
        ///     显示命令菜单提示
        /// </summary>
        private void ShowCommandsHelper()
        {
            var showHelper = new List<string> { "Please select commands below: \n" };

            _commands.ToList().ForEach(cmd => showHelper.Add($" {cmd.MenuName}"));

            if (null == _consoleTitle)
                _consoleTitle = WriteLine;

            _consoleTitle(string.Join("\n", showHelper));
        }

        /// <summary>
        ///     描述菜单帮助
        /// </summary>
        public override string Helper()
        {
            // Lists every child's menu name between braces; ShowHelper then prints each line of
            // this text with a star prefix.
            return $"Current is main menu using select:{{\n{string.Join("\n", _commands.Select(cmd => $" {cmd.MenuName}"))}\n}}\n";
        }

        /// <summary>
        ///     运行命令
        /// </summary>
        protected override void RunCommand()
        {
            // Each pass shows the menu and runs one chosen command. The loop ends when
            // ProcessCommandMenu returns false on Q.
            while (ProcessCommandMenu(_commands))
            {

            }
        }

        /// <summary>
        ///     建立命令菜单
        /// </summary>
        /// <param name="commands">可选命令</param>
        private IDictionary<char, ConsoleCommand> BuildCommandMenu(ConsoleCommand[] commands)
        {
            // The key is the upper-cased first character of the text that ContainsFlag returns for
            // the menu name. Two commands that yield the same key make ToDictionary throw
            // ArgumentException.
            return commands.ToDictionary(command => command.MenuName.ContainsFlag("-").Substring(0, 1).ToUpper().ToChar());
        }

        /// <summary>
        ///     等待键入选择
        /// </summary>
        /// <param name="cmds">命令</param>
        /// <param name="quiteKey">退出选项</param>
        /// <param name="helpKey">Help key</param>
        /// <returns>返回用户输入的选择项</returns>
        private char WaitingSelectMenu(IDictionary<char, ConsoleCommand> cmds, char quiteKey = 'Q', char helpKey = 'H')
        {
            while (true)
            {
                var input = Console.ReadLine();

                if (string.IsNullOrWhiteSpace(input))
                    continue;

                var select = input[0];

                // Command keys match in either case because the input is upper-cased for the
                // lookup. Quit and help match only when typed in upper case, so 'q' or 'h' falls
                // through to the command listing below.
                if (cmds.ContainsKey(char.ToUpper(select)) || select == quiteKey)
                    return char.ToUpper(select);

                if (select == char.ToUpper(helpKey))
                {
                    ShowHelper();

                    continue;
                }


                // Any other input lists the commands and the help and quit keys, prints the prompt
                // again and reads the next line.
                Console.WriteLine("Please select command below：");

                cmds.ToList().ForEach(cmd => Console.WriteLine($" {cmd.Value.MenuName}"));

                Console.WriteLine($" {helpKey}:{helpKey} show help");
                Console.WriteLine($" {quiteKey}:{quiteKey} return manu");

                Console.WriteLine();

                Console.Write(_title);
            }
        }

        /// <summary>
        ///     处理命令菜单
        /// </summary>
        private bool ProcessCommandMenu(ConsoleCommand[] commands)
        {
            // Every pass clears the screen, shows the help and rebuilds the key map from the
            // commands.
            ShowMenuHead();
            ShowHelper();

            var cmds = BuildCommandMenu(commands);

            var input = WaitingSelectMenu(cmds);

            if (input == 'Q') return false;

            // The chosen command runs through the static RunCommand, so it gets its own clear,
            // help and key wait, and it is disposed afterwards if it is disposable. A second key
            // wait follows here before the menu returns.
            RunCommand(cmds[input]);

            Console.WriteLine("Press any key to return...");

            Console.ReadKey();

            return true;
        }

        private static void WriteLine(string line)
        {
            Console.WriteLine(line);
        }
    }
}
