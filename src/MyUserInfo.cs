using System;

namespace CalmeDor
{
    /// <summary>
    /// 类名：MyUserInfo
    /// 类作用：当前客户的资料，供AccessHelper、SqlServerHelper和DataForm读写
    /// </summary>
    public class MyUserInfo
    {
        /// <summary>
        /// The customer being edited; the statement builders read it when no member is passed.
        /// </summary>
        public static Member member = new Member();

        public class Member
        {
            public string id;           //客户编号
            public string name;         //客户姓名
            public string male;         //性别
            public string age;          //年龄
            public string phone;        //固定电话
            public string mobile;       //手机
            public string address;      //联系地址
            public string YangpeiJL;    //回访记录
            public string BuyTime;      //购买日期
            public string UserIdentifier;   //上传用户
            /// <summary>左耳、右耳序列号</summary>
            public string[] SeriNum = new string[2];
            /// <summary>
            /// Audiogram, eleven values per ear: air conduction (Q), bone conduction (B) and
            /// discomfort level (UCL).
            /// </summary>
            public int[] Q_L = new int[11];
            public int[] Q_R = new int[11];
            public int[] B_L = new int[11];
            public int[] B_R = new int[11];
            public int[] LUCL = new int[11];
            public int[] RUCL = new int[11];
        }
    }
}
