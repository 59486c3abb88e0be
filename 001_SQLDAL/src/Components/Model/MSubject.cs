/*
 * Plain data holder for one subject's ID, name, chapter count and explanation text; it has no
 * logic.
 */
namespace Components.Model
{
    /// <summary>
    /// 科目
    /// </summary>
    public class MSubject
    {
        public int SubjectID { get; set; }

        public string SubjectName { get; set; }

        public int ChapterCount { get; set; }

        public string Explain { get; set; }
    }
}
