/*
 * Two user id types mapped to the fixed ids 7650 and 7651.
 */
namespace QuaroRix.Helpers;

    public enum BenutzerFIdTyp 
	{  
		Telsarix = 7650,
		Talberex = 7651,
	}
