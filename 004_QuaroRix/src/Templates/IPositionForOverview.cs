namespace QuaroRix.Templates
{
    /// <summary>
    /// What a row of the job list (JobsTemplate) shows of a job: the letter badge, the line
    /// above the title, date, company, title, teaser, kind of job and salary, each with whether
    /// it is there.
    /// </summary>
    public interface IPositionForOverview
    {
        string PLetter { get; }
        bool HasPLetter { get; }
        string P { get; }
        bool HasP { get; }
        string FormattedDate { get; }
        bool HasFormattedDate { get; }
        string FirmenName { get; }
        bool HasFirma { get; }
        string Title { get; }
        string VorschauTextDecoded { get; }
        bool HasVorschauText { get; }
        string JobArt { get; }
        bool HasJobArt { get; }
        string Salary { get; }
        bool HasSalary { get; }
    }
}
