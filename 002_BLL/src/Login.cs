/*
 * Checks teacher and admin credentials by passing the name and password to one shared SQLDAL.Login
 * object and returning its yes-or-no answer. No session or failed-attempt state is kept here.
 * Students log in through StudentInfo.GetStudentInfo instead.
 */
namespace BLL
{
    /// <summary>
    /// Login 的摘要说明
    /// </summary>
    public class Login
    {
        private static readonly SQLDAL.Login dal = new SQLDAL.Login();
        public Login()
        {
        }
        /// <summary>
        /// 教师端登陆入口
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool TeacherLogin(string Name, string pwd)
        {
            return dal.TeacherLogin(Name, pwd);
        }
        /// <summary>
        /// 后台管理登陆入口
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool AdminLogin(string Name, string pwd)
        {
            return dal.AdminLogin(Name, pwd);
        }
    }
}
