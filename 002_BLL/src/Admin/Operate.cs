/*
 * Switches system-wide admin settings on and off and resets passwords. Each method is a single
 * call to one shared SQLDAL.Admin.Operate object, and its boolean is returned unchanged.
 * Open_ExamSystem and Close_ExamSystem form one pair, and Open_Reg and Close_Reg another. This
 * class keeps no flag of its own, so it cannot tell which setting is current.
 */
namespace BLL.Admin
{
    /// <summary>
    /// Operate 的摘要说明
    /// </summary>
    public class Operate
    {
        private static readonly SQLDAL.Admin.Operate dal = new SQLDAL.Admin.Operate();
        public Operate()
        {
        }
        /// <summary>
        /// 开启系统
        /// </summary>
        /// <returns></returns>
        public bool Open_ExamSystem()
        {
            return dal.Open_ExamSystem();
        }
        /// <summary>
        /// 关闭系统
        /// </summary>
        /// <returns></returns>
        public bool Close_ExamSystem()
        {
            return dal.Close_ExamSystem();
        }
        /// <summary>
        /// 重置密码
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="Pwd"></param>
        /// <returns></returns>
        public bool Reset_pwd(string StudentID, string Pwd)
        {
            // Resets the one account named by StudentID to Pwd. The password string reaches the
            // data layer exactly as given, with no empty or null check here.
            return dal.Reset_pwd(StudentID, Pwd);
        }
        /// <summary>
        /// 全部重置密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool Reset_All_Pwd(string pwd)
        {
            // Applies one pwd to every account that the data layer's Reset_All_Pwd covers, in a
            // single call that gives no per-account result.
            return dal.Reset_All_Pwd(pwd);
        }
        /// <summary>
        /// 打开注册
        /// </summary>
        /// <returns></returns>
        public bool Open_Reg()
        {
            return dal.Open_Reg();
        }
        /// <summary>
        /// 关闭注册
        /// </summary>
        /// <returns></returns>
        public bool Close_Reg()
        {
            return dal.Close_Reg();
        }

    }
}
