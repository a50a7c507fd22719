// The app keeps its state in statics (App, Tools, ThemeColor, the database): test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
