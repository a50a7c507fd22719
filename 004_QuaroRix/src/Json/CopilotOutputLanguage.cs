using System.ComponentModel;
using System.Text.Json.Serialization;

namespace QuaroRix.Json;

// optimiert für openai api
public enum CopilotOutputLanguage   
{
    /// <summary>
    /// Descriptions are German language names, presumably inserted into prompts; member order sets
    /// the int values, so add new entries only at the end.
    /// </summary>
    [Description("Arabisch")]
    Ar, // arabisch		
    [Description("Bosnisch")]
    Bs, // bosnisch		
    [Description("Deutsch")]
    De, // deutsch		
    [Description("Spanisch")]
    Es, // spanisch		
    [Description("Englisch")]
    En, // englisch		
    [Description("Persisch/Farsi")]
    Fa, // persisch/farsi
    [Description("Französisch")]
    Fr, // französisch	
    [Description("Kroatisch")]
    Hr, // kroatisch		
    [Description("Ungarisch")]
    Hu, // ungarisch		
    [Description("Italienisch")]
    It, // italienisch	
    [Description("Polnisch")]
    Pl, // polnisch		
    [Description("Rumänisch")]
    Ro, // rumänisch		
    [Description("Slowakisch")]
    Sk, // slowakisch		
    [Description("Slowenisch")]
    Sl, // slowenisch		
    [Description("Serbisch")]
    Sr, // serbisch		
    [Description("Tagalog")]
    Tl, // tagalog		
    [Description("Türkisch")]
    Tr, // türkisch		
    [Description("Ukrainisch")]
    Uk, // ukrainisch		
    /// <summary>
    /// Cs sits last rather than alphabetically, so reordering would shift stored values.
    /// </summary>
    [Description("Tschechisch")]
    Cs, // tschechisch		
}
