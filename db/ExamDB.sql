-- The exam system's database for PostgreSQL 15: tables, the view StudentDetails, the seed rows, and one function
-- for each stored procedure that the DAL names (parameters named as the DAL's SqlParameters, in their order).
-- Functions that give "-> int" return one int (read as the procedure's return value); the others return rows.
-- Strings are text and numbers int; names are unquoted, so they fold to lower case.

CREATE TABLE Admin (ID serial PRIMARY KEY, AdminID text NOT NULL, Pwd text NOT NULL);
CREATE TABLE Contrals (ID serial PRIMARY KEY, IsAvailable int NOT NULL DEFAULT 0, IsValueReg int NOT NULL DEFAULT 0);

CREATE TABLE School (ID serial PRIMARY KEY, Name text NOT NULL, Status int NOT NULL DEFAULT 1);
CREATE TABLE Major (ID serial PRIMARY KEY, Name text NOT NULL, SchoolID int NOT NULL, Status int NOT NULL DEFAULT 1);
CREATE TABLE Class (ID serial PRIMARY KEY, Name text NOT NULL, MajorID int NOT NULL, Status int NOT NULL DEFAULT 1);
CREATE TABLE Student (ID serial PRIMARY KEY, StudentID text NOT NULL, Pwd text, Name text, Sex text,
    SchoolID int, MajorID int, ClassID int, RegIP text, Status int NOT NULL DEFAULT 1);
-- SubjectName: the names of the teacher's subjects, comma-separated.
CREATE TABLE Teacher (ID serial PRIMARY KEY, TeacherID text NOT NULL, Pwd text, Name text, SubjectName text,
    Status int NOT NULL DEFAULT 1);
-- Status: 0 deleted, 1 not open, 2 open for exams.
CREATE TABLE Subject (SubjectID serial PRIMARY KEY, SubjectName text NOT NULL, ChapterCount int, Explain text,
    Status int NOT NULL DEFAULT 1);
-- One row a subject: XEasy/XHard = how many easy/hard questions of type X a paper draws; XEasyScore/XHardScore = the
-- score of one such question.
CREATE TABLE HardQuotiety (ID serial PRIMARY KEY, SubjectID int NOT NULL,
    SelectEasy int NOT NULL DEFAULT 0, SelectEasyScore int NOT NULL DEFAULT 0, SelectHard int NOT NULL DEFAULT 0, SelectHardScore int NOT NULL DEFAULT 0,
    FillEasy int NOT NULL DEFAULT 0, FillEasyScore int NOT NULL DEFAULT 0, FillHard int NOT NULL DEFAULT 0, FillHardScore int NOT NULL DEFAULT 0,
    JudgeEasy int NOT NULL DEFAULT 0, JudgeEasyScore int NOT NULL DEFAULT 0, JudgeHard int NOT NULL DEFAULT 0, JudgeHardScore int NOT NULL DEFAULT 0,
    JiandaEasy int NOT NULL DEFAULT 0, JiandaEasyScore int NOT NULL DEFAULT 0, JiandaHard int NOT NULL DEFAULT 0, JiandaHardScore int NOT NULL DEFAULT 0,
    AnswerEasy int NOT NULL DEFAULT 0, AnswerEasyScore int NOT NULL DEFAULT 0, AnswerHard int NOT NULL DEFAULT 0, AnswerHardScore int NOT NULL DEFAULT 0,
    OperateTeacherID text);

-- The question bank, one table a type (type numbers: 0 Select, 1 Judge, 2 Fill, 3 Jianda, 4 Answer).
-- DifficultLevel: 1 easy, 2 hard.
CREATE TABLE TopicSelect (ID serial PRIMARY KEY, Texts text, Keys text, SubjectID int, DifficultLevel int, SelectType text, TeacherID text);
CREATE TABLE TopicJudge (ID serial PRIMARY KEY, Texts text, Keys text, SubjectID int, DifficultLevel int, TeacherID text);
CREATE TABLE TopicFill (ID serial PRIMARY KEY, Texts text, Keys text, SubjectID int, DifficultLevel int, TeacherID text);
CREATE TABLE TopicJianda (ID serial PRIMARY KEY, Texts text, Keys text, SubjectID int, DifficultLevel int, TeacherID text);
CREATE TABLE TopicAnswer (ID serial PRIMARY KEY, Texts text, Keys text, SubjectID int, DifficultLevel int, TeacherID text);

-- A student's paper, one table a type. TopicID: the bank row. IsMakeSure: 0 not marked, 1 marked, 2 confirmed.
CREATE TABLE PaperSelect (ID serial PRIMARY KEY, StudentID text, SubjectID int, TopicID int, UserAnswer text,
    GetScore int NOT NULL DEFAULT 0, IsMakeSure int NOT NULL DEFAULT 0);
CREATE TABLE PaperJudge (ID serial PRIMARY KEY, StudentID text, SubjectID int, TopicID int, UserAnswer text,
    GetScore int NOT NULL DEFAULT 0, IsMakeSure int NOT NULL DEFAULT 0);
CREATE TABLE PaperFill (ID serial PRIMARY KEY, StudentID text, SubjectID int, TopicID int, UserAnswer text,
    GetScore int NOT NULL DEFAULT 0, IsMakeSure int NOT NULL DEFAULT 0);
CREATE TABLE PaperJianda (ID serial PRIMARY KEY, StudentID text, SubjectID int, TopicID int, UserAnswer text,
    GetScore int NOT NULL DEFAULT 0, IsMakeSure int NOT NULL DEFAULT 0);
CREATE TABLE PaperAnswer (ID serial PRIMARY KEY, StudentID text, SubjectID int, TopicID int, UserAnswer text,
    GetScore int NOT NULL DEFAULT 0, IsMakeSure int NOT NULL DEFAULT 0);

-- IsSub: 0 not handed in, 1 handed in.
CREATE TABLE FinalScore (ID serial PRIMARY KEY, StudentID text NOT NULL, SubjectID int NOT NULL,
    SelectScore int NOT NULL DEFAULT 0, JudgeScore int NOT NULL DEFAULT 0, FillScore int NOT NULL DEFAULT 0,
    JiandaScore int NOT NULL DEFAULT 0, AnswerScore int NOT NULL DEFAULT 0, TotalScore int NOT NULL DEFAULT 0,
    IsSub int NOT NULL DEFAULT 0);

-- Messages from students; Stacts 1 = new.
CREATE TABLE Question (ID serial PRIMARY KEY, StudentID text, SubjectID int, Texts text, Stacts int NOT NULL DEFAULT 1);

CREATE VIEW StudentDetails AS
SELECT s.ID, s.StudentID, s.Name, s.Sex, s.SchoolID, s.MajorID, s.ClassID,
    coalesce(sc.Name, '') AS School, coalesce(m.Name, '') AS Major, coalesce(c.Name, '') AS Class
FROM Student s
LEFT JOIN School sc ON sc.ID = s.SchoolID
LEFT JOIN Major m ON m.ID = s.MajorID
LEFT JOIN Class c ON c.ID = s.ClassID
WHERE s.Status <> 0;

INSERT INTO Admin (AdminID, Pwd) VALUES ('admin', 'admin');
INSERT INTO Contrals (IsAvailable, IsValueReg) VALUES (0, 0);

-- Accounts and switches

CREATE FUNCTION Admin_Login(AdminID text, Pwd text) RETURNS int LANGUAGE sql AS $$
    SELECT (EXISTS (SELECT 1 FROM Admin WHERE AdminID = $1 AND Pwd = $2))::int
$$;

CREATE FUNCTION Teacher_Login(TeacherID text, Pwd text) RETURNS int LANGUAGE sql AS $$
    SELECT (EXISTS (SELECT 1 FROM Teacher WHERE TeacherID = $1 AND Pwd = $2 AND Status = 1))::int
$$;

CREATE FUNCTION Student_Login(StudentID text, Pwd text) RETURNS int LANGUAGE sql AS $$
    SELECT (EXISTS (SELECT 1 FROM Student WHERE StudentID = $1 AND Pwd = $2 AND Status = 1))::int
$$;

CREATE FUNCTION Teacher_Reset_Pwd(TeacherID text, Pwd text) RETURNS int LANGUAGE sql AS $$
    WITH u AS (UPDATE Teacher SET Pwd = $2 WHERE TeacherID = $1 RETURNING 1) SELECT count(*)::int FROM u
$$;

CREATE FUNCTION Admin_Reset_Stu_pwd(StudentID text, Pwd text) RETURNS int LANGUAGE sql AS $$
    WITH u AS (UPDATE Student SET Pwd = $2 WHERE StudentID = $1 AND Status = 1 RETURNING 1) SELECT count(*)::int FROM u
$$;

CREATE FUNCTION Admin_Reset_Stu_All_pwd(Pwd text) RETURNS int LANGUAGE sql AS $$
    WITH u AS (UPDATE Student SET Pwd = $1 WHERE Status = 1 RETURNING 1) SELECT count(*)::int FROM u
$$;

CREATE FUNCTION Insert_NewsStudent(StudentID text, Pwd text, StudentName text, Sex text, SchoolID int, MajorID int,
    ClassID int) RETURNS int LANGUAGE sql AS $$
    WITH i AS (
        INSERT INTO Student (StudentID, Pwd, Name, Sex, SchoolID, MajorID, ClassID)
        SELECT $1, $2, $3, $4, $5, $6, $7 WHERE NOT EXISTS (SELECT 1 FROM Student WHERE StudentID = $1 AND Status = 1)
        RETURNING 1
    ) SELECT count(*)::int FROM i
$$;

CREATE FUNCTION Get_St_Info(StudentID text) RETURNS SETOF StudentDetails LANGUAGE sql AS $$
    SELECT * FROM StudentDetails WHERE StudentID = $1
$$;

-- 1 when no other student holds the IP, and the student's own RegIP is empty or the IP.
CREATE FUNCTION IsValueReLogin(StudentID text, IP text) RETURNS int LANGUAGE sql AS $$
    SELECT (NOT EXISTS (SELECT 1 FROM Student WHERE RegIP = $2 AND StudentID <> $1 AND Status = 1)
        AND EXISTS (SELECT 1 FROM Student WHERE StudentID = $1 AND Status = 1 AND coalesce(RegIP, '') IN ('', $2)))::int
$$;

-- The exam system's switch; the subject is not used.
CREATE FUNCTION IsValueExam(SubjectID int) RETURNS int LANGUAGE sql AS $$
    SELECT (EXISTS (SELECT 1 FROM Contrals WHERE IsAvailable = 1))::int
$$;

CREATE FUNCTION Up_Up_Question(StudentID text, SubjectID int, Texts text) RETURNS int LANGUAGE sql AS $$
    INSERT INTO Question (StudentID, SubjectID, Texts, Stacts) VALUES ($1, $2, $3, 1);
    SELECT 1
$$;

-- Organisation, teachers, subjects

CREATE FUNCTION Admin_Add_Subject(SubjectName text, ChapterCount int, Explain text) RETURNS int LANGUAGE sql AS $$
    WITH s AS (
        INSERT INTO Subject (SubjectName, ChapterCount, Explain)
        SELECT $1, $2, $3 WHERE NOT EXISTS (SELECT 1 FROM Subject WHERE SubjectName = $1 AND Status <> 0)
        RETURNING SubjectID
    ), h AS (INSERT INTO HardQuotiety (SubjectID) SELECT SubjectID FROM s)
    SELECT count(*)::int FROM s
$$;

CREATE FUNCTION GET_School_Info() RETURNS TABLE (ID int, Name text) LANGUAGE sql AS $$
    SELECT ID, Name FROM School WHERE Status <> 0 ORDER BY ID
$$;

CREATE FUNCTION Admin_Get_MajorInfo(SchoolID int) RETURNS SETOF Major LANGUAGE sql AS $$
    SELECT * FROM Major WHERE SchoolID = $1 AND Status <> 0 ORDER BY ID
$$;

CREATE FUNCTION Admin_Add_Major(MajorName text, SchoolID int) RETURNS int LANGUAGE sql AS $$
    WITH i AS (
        INSERT INTO Major (Name, SchoolID)
        SELECT $1, $2 WHERE NOT EXISTS (SELECT 1 FROM Major WHERE Name = $1 AND SchoolID = $2 AND Status <> 0)
        RETURNING 1
    ) SELECT count(*)::int FROM i
$$;

CREATE FUNCTION Admin_Get_ClassInfo(MajorID int) RETURNS SETOF Class LANGUAGE sql AS $$
    SELECT * FROM Class WHERE MajorID = $1 AND Status <> 0 ORDER BY ID
$$;

CREATE FUNCTION Admin_Add_Class(ClassName text, MajorID int) RETURNS int LANGUAGE sql AS $$
    WITH i AS (
        INSERT INTO Class (Name, MajorID)
        SELECT $1, $2 WHERE NOT EXISTS (SELECT 1 FROM Class WHERE Name = $1 AND MajorID = $2 AND Status <> 0)
        RETURNING 1
    ) SELECT count(*)::int FROM i
$$;

CREATE FUNCTION Admin_Add_Teacher(TeacherID text, Pwd text, Name text, SubjectName text) RETURNS int LANGUAGE sql AS $$
    WITH i AS (
        INSERT INTO Teacher (TeacherID, Pwd, Name, SubjectName)
        SELECT $1, $2, $3, $4 WHERE NOT EXISTS (SELECT 1 FROM Teacher WHERE TeacherID = $1 AND Status = 1)
        RETURNING 1
    ) SELECT count(*)::int FROM i
$$;

CREATE FUNCTION Admin_Del_Teacher(TeacherID text) RETURNS int LANGUAGE sql AS $$
    WITH d AS (DELETE FROM Teacher WHERE TeacherID = $1 RETURNING 1) SELECT count(*)::int FROM d
$$;

-- Statistics

-- Sqlstr selects the IDs of StudentDetails that the filters keep; rows PageStar to PageEnd (from 1) of them, by ID.
CREATE FUNCTION Admin_Get_StudentInfo(SchoolID int, MajorID int, ClassID int, Lschool int, Lmajor int, Lclass int,
    PageStar int, PageEnd int, Sqlstr text) RETURNS SETOF StudentDetails LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT * FROM StudentDetails WHERE ID IN (%s) ORDER BY ID OFFSET $1 LIMIT $2', Sqlstr)
        USING PageStar - 1, PageEnd - PageStar + 1;
END
$$;

CREATE FUNCTION Out_Class_Score_Statistics(SchoolID int, MajorID int, ClassID int, SubjectID int)
    RETURNS TABLE (StudentID text, Name text, SelectScore int, JudgeScore int, FillScore int, JiandaScore int,
        AnswerScore int, TotalScore int, School text, Major text, Class text, SubjectName text) LANGUAGE sql AS $$
    SELECT d.StudentID, d.Name, f.SelectScore, f.JudgeScore, f.FillScore, f.JiandaScore, f.AnswerScore, f.TotalScore,
        d.School, d.Major, d.Class, s.SubjectName
    FROM StudentDetails d
    JOIN FinalScore f ON f.StudentID = d.StudentID
    JOIN Subject s ON s.SubjectID = f.SubjectID
    WHERE d.SchoolID = $1 AND d.MajorID = $2 AND d.ClassID = $3 AND f.SubjectID = $4
    ORDER BY d.StudentID
$$;

CREATE FUNCTION Class_Score_Statistics(SchoolID int, MajorID int, ClassID int, SubjectID int)
    RETURNS TABLE (StudentID text, Name text, SelectScore int, JudgeScore int, FillScore int, JiandaScore int,
        AnswerScore int, TotalScore int) LANGUAGE sql AS $$
    SELECT StudentID, Name, SelectScore, JudgeScore, FillScore, JiandaScore, AnswerScore, TotalScore
    FROM Out_Class_Score_Statistics($1, $2, $3, $4)
$$;

-- Question bank (teachers)

-- The name of a type number: 0 Select, 1 Judge, 2 Fill, 3 Jianda, 4 Answer.
CREATE FUNCTION Topic_Type(TypeID int) RETURNS text LANGUAGE sql IMMUTABLE AS $$
    SELECT (ARRAY['Select', 'Judge', 'Fill', 'Jianda', 'Answer'])[$1 + 1]
$$;

-- Topic_Add, Topic_Del and Topic_Update do the work for the bank table Topic<T> of type name T.
CREATE FUNCTION Topic_Add(T text, Texts text, Keys text, SubjectID int, DifficultLevel int, TeacherID text)
    RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE format('INSERT INTO %I (Texts, Keys, SubjectID, DifficultLevel, TeacherID) VALUES ($1, $2, $3, $4, $5)',
        'topic' || lower(T)) USING $2, $3, $4, $5, $6;
    RETURN 1;
END
$$;

CREATE FUNCTION Topic_Del(T text, ID int) RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    EXECUTE format('DELETE FROM %I WHERE ID = $1', 'topic' || lower(T)) USING $2;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$;

CREATE FUNCTION Topic_Update(T text, ID int, Texts text, Keys text, DifficultLevel int) RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    EXECUTE format('UPDATE %I SET Texts = $2, Keys = $3, DifficultLevel = $4 WHERE ID = $1', 'topic' || lower(T))
        USING $2, $3, $4, $5;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$;

CREATE FUNCTION Teacher_Add_Select(Texts text, Keys text, SubjectID int, DifficultLevel int, SelectType text,
    TeacherID text) RETURNS int LANGUAGE sql AS $$
    INSERT INTO TopicSelect (Texts, Keys, SubjectID, DifficultLevel, SelectType, TeacherID) VALUES ($1, $2, $3, $4, $5, $6);
    SELECT 1
$$;

CREATE FUNCTION Teacher_Update_Select(ID int, Texts text, Keys text, DifficultLevel int, SelectType text)
    RETURNS int LANGUAGE sql AS $$
    WITH u AS (
        UPDATE TopicSelect SET Texts = $2, Keys = $3, DifficultLevel = $4, SelectType = $5 WHERE ID = $1 RETURNING 1
    ) SELECT count(*)::int FROM u
$$;

CREATE FUNCTION Teacher_Update_Topic(ID int, Texts text, Keys text, DifficultLevel int, TypeID int)
    RETURNS int LANGUAGE sql AS $$
    SELECT Topic_Update(Topic_Type($5), $1, $2, $3, $4)
$$;

-- The teacher's questions of one type ('Select', 'Judge', ...) for a subject.
CREATE FUNCTION Teacher_Get_Topic(TeacherID text, SubjectID int, TopicType text) RETURNS SETOF TopicJudge
    LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT ID, Texts, Keys, SubjectID, DifficultLevel, TeacherID FROM %I
        WHERE TeacherID = $1 AND SubjectID = $2 ORDER BY ID', 'topic' || lower(TopicType)) USING $1, $2;
END
$$;

-- Papers (students)

CREATE FUNCTION Get_HardQuotiety(SubjectID int) RETURNS SETOF HardQuotiety LANGUAGE sql AS $$
    SELECT * FROM HardQuotiety WHERE SubjectID = $1
$$;

-- Runs the caller's statement that fills the Paper tables.
CREATE FUNCTION Insert_random_Topic(StrSql text) RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    EXECUTE StrSql;
    RETURN 1;
END
$$;

-- Removes a drawn paper (its five Paper tables and its FinalScore row) before a redraw.
CREATE FUNCTION Student_Del_Topic(StudentID text, SubjectID int) RETURNS int LANGUAGE plpgsql AS $$
DECLARE t text; n int; total int := 0;
BEGIN
    FOREACH t IN ARRAY ARRAY['PaperSelect', 'PaperJudge', 'PaperFill', 'PaperJianda', 'PaperAnswer', 'FinalScore'] LOOP
        EXECUTE format('DELETE FROM %s WHERE StudentID = $1 AND SubjectID = $2', t) USING $1, $2;
        GET DIAGNOSTICS n = ROW_COUNT;
        total := total + n;
    END LOOP;
    RETURN total;
END
$$;

CREATE FUNCTION Is_HaveoutTopic(StudentID text, SubjectID int) RETURNS int LANGUAGE sql AS $$
    SELECT (EXISTS (SELECT 1 FROM FinalScore WHERE StudentID = $1 AND SubjectID = $2))::int
$$;

-- Paper_Rows and Paper_Up do the work for the paper table Paper<T> of type name T.
CREATE FUNCTION Paper_Rows(T text, StudentID text, SubjectID int)
    RETURNS TABLE (ID int, TopicID int, Texts text, UserAnswer text) LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT p.ID, p.TopicID, t.Texts, p.UserAnswer FROM %I p JOIN %I t ON t.ID = p.TopicID
        WHERE p.StudentID = $1 AND p.SubjectID = $2 ORDER BY p.ID', 'paper' || lower(T), 'topic' || lower(T)) USING $2, $3;
END
$$;

CREATE FUNCTION Paper_Up(T text, StudentID text, SubjectID int, TopicID int, UserAnswer text) RETURNS int
    LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    EXECUTE format('UPDATE %I SET UserAnswer = $4 WHERE StudentID = $1 AND SubjectID = $2 AND TopicID = $3',
        'paper' || lower(T)) USING $2, $3, $4, $5;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$;

-- The procedures named for each question type T call the functions above:
-- Teacher_Add_T, Teacher_Update_T (T other than Select; Select has its own), Teacher_Del_T,
-- Student_Get_TID (ID, TID), Student_Get_T (ID, Texts), Student_Edit_T (ID, TopicID, Texts, UserAnswer), Student_Up_T.
DO $$
DECLARE t text;
BEGIN
    FOREACH t IN ARRAY ARRAY['Select', 'Judge', 'Fill', 'Jianda', 'Answer'] LOOP
        IF t <> 'Select' THEN
            EXECUTE format('CREATE FUNCTION Teacher_Add_%s(Texts text, Keys text, SubjectID int, DifficultLevel int,
                TeacherID text) RETURNS int LANGUAGE sql AS %L', t, format('SELECT Topic_Add(%L, $1, $2, $3, $4, $5)', t));
            EXECUTE format('CREATE FUNCTION Teacher_Update_%s(ID int, Texts text, Keys text, DifficultLevel int)
                RETURNS int LANGUAGE sql AS %L', t, format('SELECT Topic_Update(%L, $1, $2, $3, $4)', t));
        END IF;
        EXECUTE format('CREATE FUNCTION Teacher_Del_%s(ID int) RETURNS int LANGUAGE sql AS %L',
            t, format('SELECT Topic_Del(%L, $1)', t));
        EXECUTE format('CREATE FUNCTION Student_Get_%sID(StudentID text, SubjectID int)
            RETURNS TABLE (ID int, TID int) LANGUAGE sql AS %L', t, format('SELECT ID, TopicID FROM Paper_Rows(%L, $1, $2)', t));
        EXECUTE format('CREATE FUNCTION Student_Get_%s(StudentID text, SubjectID int)
            RETURNS TABLE (ID int, Texts text) LANGUAGE sql AS %L', t, format('SELECT ID, Texts FROM Paper_Rows(%L, $1, $2)', t));
        EXECUTE format('CREATE FUNCTION Student_Edit_%s(StudentID text, SubjectID int)
            RETURNS TABLE (ID int, TopicID int, Texts text, UserAnswer text) LANGUAGE sql AS %L',
            t, format('SELECT * FROM Paper_Rows(%L, $1, $2)', t));
        EXECUTE format('CREATE FUNCTION Student_Up_%s(StudentID text, SubjectID int, TopicID int, UserAnswer text)
            RETURNS int LANGUAGE sql AS %L', t, format('SELECT Paper_Up(%L, $1, $2, $3, $4)', t));
    END LOOP;
END
$$;

-- Marks the paper's select and judge questions: the HardQuotiety score of the question's difficulty when the answer
-- equals the key (trimmed, case ignored), else 0; both confirmed (IsMakeSure 2).
CREATE FUNCTION Paper_Mark(StudentID text, SubjectID int) RETURNS void LANGUAGE sql AS $$
    UPDATE PaperSelect p SET IsMakeSure = 2, GetScore = CASE WHEN lower(trim(p.UserAnswer)) = lower(trim(t.Keys))
        THEN CASE t.DifficultLevel WHEN 1 THEN h.SelectEasyScore ELSE h.SelectHardScore END ELSE 0 END
    FROM TopicSelect t, HardQuotiety h
    WHERE t.ID = p.TopicID AND h.SubjectID = p.SubjectID AND p.StudentID = $1 AND p.SubjectID = $2;
    UPDATE PaperJudge p SET IsMakeSure = 2, GetScore = CASE WHEN lower(trim(p.UserAnswer)) = lower(trim(t.Keys))
        THEN CASE t.DifficultLevel WHEN 1 THEN h.JudgeEasyScore ELSE h.JudgeHardScore END ELSE 0 END
    FROM TopicJudge t, HardQuotiety h
    WHERE t.ID = p.TopicID AND h.SubjectID = p.SubjectID AND p.StudentID = $1 AND p.SubjectID = $2;
$$;

-- Writes the paper's five sums of GetScore and their total into its FinalScore row, and marks it handed in.
CREATE FUNCTION Paper_Sum(StudentID text, SubjectID int) RETURNS void LANGUAGE sql AS $$
    UPDATE FinalScore SET IsSub = 1,
        SelectScore = (SELECT coalesce(sum(GetScore), 0) FROM PaperSelect WHERE StudentID = $1 AND SubjectID = $2),
        JudgeScore = (SELECT coalesce(sum(GetScore), 0) FROM PaperJudge WHERE StudentID = $1 AND SubjectID = $2),
        FillScore = (SELECT coalesce(sum(GetScore), 0) FROM PaperFill WHERE StudentID = $1 AND SubjectID = $2),
        JiandaScore = (SELECT coalesce(sum(GetScore), 0) FROM PaperJianda WHERE StudentID = $1 AND SubjectID = $2),
        AnswerScore = (SELECT coalesce(sum(GetScore), 0) FROM PaperAnswer WHERE StudentID = $1 AND SubjectID = $2)
    WHERE StudentID = $1 AND SubjectID = $2;
    UPDATE FinalScore SET TotalScore = SelectScore + JudgeScore + FillScore + JiandaScore + AnswerScore
    WHERE StudentID = $1 AND SubjectID = $2;
$$;

-- Hands the paper in; 0 when it was never drawn.
CREATE FUNCTION Student_Sub_All(StudentID text, SubjectID int) RETURNS int LANGUAGE plpgsql AS $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM FinalScore f WHERE f.StudentID = $1 AND f.SubjectID = $2) THEN
        RETURN 0;
    END IF;
    PERFORM Paper_Mark($1, $2);
    PERFORM Paper_Sum($1, $2);
    RETURN 1;
END
$$;

CREATE FUNCTION Student_Check_FinalScore(StudentID text, SubjectID int) RETURNS SETOF FinalScore LANGUAGE sql AS $$
    SELECT * FROM FinalScore WHERE StudentID = $1 AND SubjectID = $2
$$;

-- Marking (teachers)

-- The subject's answers of one type (0-4) in the state IsMakeSure, with the questions and their keys.
CREATE FUNCTION Paper_ForScore(SubjectID int, TopicType int, IsMakeSure int)
    RETURNS TABLE (ID int, StudentID text, TopicID int, Texts text, Keys text, UserAnswer text, GetScore int)
    LANGUAGE plpgsql AS $$
BEGIN
    RETURN QUERY EXECUTE format('SELECT p.ID, p.StudentID, p.TopicID, t.Texts, t.Keys, p.UserAnswer, p.GetScore
        FROM %I p JOIN %I t ON t.ID = p.TopicID WHERE p.SubjectID = $1 AND p.IsMakeSure = $2 ORDER BY p.ID',
        'paper' || lower(Topic_Type($2)), 'topic' || lower(Topic_Type($2))) USING $1, $3;
END
$$;

CREATE FUNCTION Teacher_Get_ForSetScore(SubjectID int, TopicType int)
    RETURNS TABLE (ID int, StudentID text, TopicID int, Texts text, Keys text, UserAnswer text, GetScore int)
    LANGUAGE sql AS $$
    SELECT * FROM Paper_ForScore($1, $2, 0)
$$;

CREATE FUNCTION Teacher_Get_ForCheckScore(SubjectID int, TopicType int)
    RETURNS TABLE (ID int, StudentID text, TopicID int, Texts text, Keys text, UserAnswer text, GetScore int)
    LANGUAGE sql AS $$
    SELECT * FROM Paper_ForScore($1, $2, 1)
$$;

-- Sets a mark (IsMakeSure 1) on one answer of the paper table of Type (0-4).
CREATE FUNCTION Teacher_Set_ScoreForTopic(ID int, GetScore int, Type int) RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    EXECUTE format('UPDATE %I SET GetScore = $2, IsMakeSure = 1 WHERE ID = $1', 'paper' || lower(Topic_Type($3)))
        USING $1, $2;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$;

-- Returns one answer to the unmarked ones (IsMakeSure 0).
CREATE FUNCTION Teacher_return_SetScore(ID int, Type int) RETURNS int LANGUAGE plpgsql AS $$
DECLARE n int;
BEGIN
    EXECUTE format('UPDATE %I SET IsMakeSure = 0 WHERE ID = $1', 'paper' || lower(Topic_Type($2))) USING $1;
    GET DIAGNOSTICS n = ROW_COUNT;
    RETURN n;
END
$$;

-- Settles every paper of the subject: hands in those not handed in, and writes the sums of all again (so that
-- confirmed marks count). Returns the number of FinalScore rows written.
CREATE FUNCTION Teacher_Deal_Lest(SubjectID int) RETURNS int LANGUAGE plpgsql AS $$
DECLARE r record; n int := 0;
BEGIN
    FOR r IN SELECT f.StudentID, f.IsSub FROM FinalScore f WHERE f.SubjectID = $1 LOOP
        IF r.IsSub = 0 THEN
            PERFORM Paper_Mark(r.StudentID, $1);
        END IF;
        PERFORM Paper_Sum(r.StudentID, $1);
        n := n + 1;
    END LOOP;
    RETURN n;
END
$$;
