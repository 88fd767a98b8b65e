/*
 * Builds random strings from a fixed character table, and random two-byte codes. RandomName joins
 * one pick with a run of two picks from FirstNames, and each pick draws from a shared generator
 * under a lock. CreateRegionCode does not depend on the table. It uses its own generator and
 * returns an array of two-byte arrays whose hex digits come from restricted ranges.
 */
#pragma warning disable 1591

namespace SelbeDor.Data {
    using System;

    public class ChineseName
    {
        /// <summary>
        /// All callers of RandomLastName share this generator, so each draw takes a lock because
        /// Random is not thread-safe.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Public and mutable. Picks index it uniformly, so a character listed several times is
        /// that many times as likely to be chosen.
        /// </summary>
        public static string[] FirstNames = new string[]{"丁","万","丛","丘","乔","乘","乙","于","乜","习","乞","也","亓","云","井","亢","亦","亨","亩","亪","亮","亲","亿","仁","仇","仉","今","介","仍","仓","从","仝","仟","仨","仫","代","令","仪","仲","任","仿","伊","伍","伏","伐","休","众","优","伙","会","伞","伟","传","伦","伯","伲","伴","伶","伸","伺","似","伽","伸","佘","佟","余","佥","佩","俊","俗","俞","俟","俣","倪","倩","倬","债","倭","值","倾","偃","偕","偟","偬","偻","傅","傈","傍","傣","傲","傺","储","催","傻","僧","像","儆","儿","元","允","兀","光","克","兆","先","兑","兜","入","全","八","公","兮","兰","共","关","兴","冯","冰","冶","况","冲","决","冼","冻","冼","净","凌","凡","凤","凭","凯","凳","凹","出","击","凼","函","凿","刀","刁","分","刑","划","刘","刚","刚","创","初","别","利","删","刮","到","制","刷","判","刨","刻","剁","剐","前","剔","剖","剜","剥","剩","剪","副","剽","劁","劈","功","力","劝","办","务","劢","加","劳","劬","劭","助","劲","动","励","劼","劾","势","勃","勇","勉","勋","勐","勒","勖","勘","募","勣","勤","勋","勋","勺","勾","勿","匀","包","匡","匣","匨","匪","区","十","千","升","午","华","协","卑","卓","单","卜","卞","卡","占","卢","卤","卦","卧","卩","卫","卬","卯","印","危","即","却","卵","卷","卸","卿","厂","厄","厅","厉","厍","厐","厕","厘","厚","厞","原","厦","灰","灵","炜","炳","炸","点","為","焦","熊","然","牛","牟","牢","犁","犇","犯","犷","犸","状","犹","犼","狄","狈","狐","狍","狎","狗","狙","狞","狠","狠","狡","狨","独","狩","猁","猊","猎","猛","猜","猢","猪","猫","猴","猹","猾","猿","献","獒","玉","王","玎","玩","玫","玮","环","现","玲","玺","玻","珀","珉","珍","珠","班","素","索","紧","納","纯","级","纳","纲","纵","纶","纷","纸","纹","纺","纽","纾","线","绀","组","绅","细","织","终","绊","绍","绎","经","绑","绒","结","绔","绕","绘","给","绚","绛","络","绞","绠","统","绣","继","绰","绳","维","绵","绶","绸","综","绽","绾","绿","缀","缅","缆","缇","缉","缎","缓","缔","缕","编","缘","缙","缚","缜","缝","缠","缡","缣","缤","缤","缦","缨","缩","缪","缭","缮","缰","缱","缴","缵","缶","缸","缺","罂","罄","罐","网","罕","罗","罘","罚","罢","罡","罩","罪","置","署","罱","罴","羁","羊","美","羌","羔","羚","羞","羟","羡","群","羲","羸","羹","羿","翁","翅","翊","翌","翎","翔","翘","翟","翠","肃","肆","肇","肉","肖","肘","肚","肛","肜","肝","肠","肤","肥","肩","肪","肫","肭","肮","肯","肱","育","肯","肯","肴","肴","肺","肴","肯","肯","肴","肯","肴","肴","肯","肯","能","能","能","能","能","育","肯","肴","能","育","育","肴"};

        /// <summary>
        /// The result always holds three table entries: one from the first call and two from the
        /// second.
        /// </summary>
        public static string RandomName()
        {
            string strFST = ChineseName.RandomLastName(1);
            string strSND = ChineseName.RandomLastName(2);

            return strFST + strSND;
        }

        /// <summary>
        /// Recursive: each level appends one random entry, so len 3 yields three entries. A len of
        /// zero or less still yields one.
        /// </summary>
        public static string RandomLastName(int len)
        {
            int index;
            lock (random)
            {
                // Next(n) returns 0 to n-1, so the index stays inside the array. An empty array
                // would make Next(0) return 0 and the lookup below throw.
                index = random.Next(ChineseName.FirstNames.Length);
            }
            string name = ChineseName.FirstNames[index];
            if (len > 1) name += RandomLastName(len - 1);
            return name;
        }

        /// <summary>
        /// Returns strlength entries, each a byte[2]. Zero gives an empty array, and a negative
        /// length throws when the array is allocated.
        /// </summary>
        public static object[] CreateRegionCode(int strlength)
        {
            string[] rBase = {"0","1","2","3","4","5","6","7","8","9","a","b","c","d","e","f"}; 

            //每循环一次产生一个含两位十六进制位的区位码 
            object[] str = new object[strlength]; 
            System.Random objrand = new System.Random(); 
            for(int i = 0; i < strlength; i++) 
            {
                //区位码第一位 
                int r1 = objrand.Next(11,15);
                // Next(11,15) excludes its upper bound, so r1 is 11 to 14 and the first hex digit
                // is b to e.
                string str_r1 = rBase[r1].Trim(); 
                //区位码第二位 
                objrand.Next(); 
                int r2;
                // When the first digit is d, the second is limited to 0 to 5, so the first byte
                // lies in 0xb0 to 0xd5 or 0xe0 to 0xef.
                if (r1 == 13) 
                {
                    r2 = objrand.Next(0,6); 
                }
                else 
                {
                    r2 = objrand.Next(0,16); 
                }
                string str_r2 = rBase[r2].Trim(); 

                //区位码第三位 
                objrand.Next(); 
                // r3 is 10 to 15, giving a digit from a to f.
                int r3 = objrand.Next(10,16); 
                string str_r3 = rBase[r3].Trim(); 

                //区位码第四位 
                objrand.Next(); 
                int r4; 
                // With a, the low digit starts at 1, and with f, it stops at e. This keeps the
                // second byte within 0xa1 to 0xfe.
                if (r3 == 10) 
                {
                    r4 = objrand.Next(1,16); 
                }
                else if (r3 == 15) 
                {
                    r4 = objrand.Next(0,15); 
                }
                else 
                {
                    r4 = objrand.Next(0,16); 
                }
                string str_r4 = rBase[r4].Trim(); 

                //定义两个字节变量存储产生的随机汉字区位码 
                byte byte1 = Convert.ToByte(str_r1 + str_r2,16); 
                // Each two-digit string is parsed as base 16; for example "b" plus "0" gives 176.
                byte byte2 = Convert.ToByte(str_r3 + str_r4,16); 
                //将两个字节变量存储在字节数组中 
                byte[] str_r = new byte[]{byte1,byte2}; 

                //将产生的一个汉字的字节数组放入object数组中 
                str[i] = str_r;
            }

            //返回汉字编码(strlength为2时即为姓名的编码) 
            return str;
        }
   }
}
