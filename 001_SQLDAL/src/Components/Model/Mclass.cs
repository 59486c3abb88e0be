/*
 * Data holder for a class: its name and its major's ID.
 */
namespace Components.Model
{
    /// <summary>
    /// 班级
    /// </summary>
    public class Mclass
    {
        public string Name { get; set; }

        public int MajorID { get; set; }
    }
}
