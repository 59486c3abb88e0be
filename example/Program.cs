/*
 * Drives the business layer from a console: tries the admin login with a wrong and then a right
 * password, adds two subjects of ten chapters each, and prints every subject row from the table
 * named "ds". Add_Subject's false result is printed as a taken name, so a second run reports both
 * subjects as not added.
 */
using System;
using System.Data;
using Components.Model;

// The README's example: the admin logs in, adds two subjects and lists the subjects, all through the BLL.
class Program
{
    static void Main()
    {
        BLL.Login login = new BLL.Login();
        Console.WriteLine("admin / wrong: " + (login.AdminLogin("admin", "wrong") ? "logged in" : "refused"));
        Console.WriteLine("admin / admin: " + (login.AdminLogin("admin", "admin") ? "logged in" : "refused"));

        BLL.Admin.Subject subjects = new BLL.Admin.Subject();
        foreach (string name in new[] { "Mathematics", "Physics" })
        {
            MSubject subject = new MSubject { SubjectName = name, ChapterCount = 10, Explain = name + " exam" };
            Console.WriteLine("add " + name + ": " + (subjects.Add_Subject(subject) ? "added" : "not added (the name is taken)"));
        }

        Console.WriteLine("subjects:");
        foreach (DataRow row in subjects.Get_SubjectInfo().Tables["ds"].Rows)
            Console.WriteLine("  " + row["SubjectID"] + "  " + row["SubjectName"] + "  (" + row["Explain"] + ")");
    }
}
