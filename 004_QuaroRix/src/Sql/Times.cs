/*
 * Holds a Now string and one string array per weekday, Sonntag through Samstag, as a plain shape
 * with no logic of its own.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace QuaroRix.Sql
{
	public sealed class Times
	{
		public string Now { get; set; }
		public string[] Sonntag { get; set; }
		public string[] Montag { get; set; }
		public string[] Dienstag { get; set; }
		public string[] Mittwoch { get; set; }
		public string[] Donnerstag { get; set; }
		public string[] Freitag { get; set; }
		public string[] Samstag { get; set; }
	}
}
