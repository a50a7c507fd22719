/*
 * Pairs a leadership function with the persons who hold it. The title and image come from the
 * first person, and the function is the subtitle. The JSON load turns each source person into a
 * personItem loaded with source.onrGnrAsInt and a list flag of true.
 */
using QuaroRix.Json;
using System.Collections.Generic;
using System.Linq;

namespace QuaroRix.Sql
{
    public class fuehrungspersonItem : itemBase
    {
        private string _Funktion;
        public string Funktion { get { return _Funktion; } set { SetProperty<string>(ref _Funktion, value); } }

        private List<personItem> _Person;
        public List<personItem> Person { get { return _Person; } set { SetProperty<List<personItem>>(ref _Person, value); } }

        /// <summary>
        /// Checks for a null list, an empty list and a null first entry before reading, so each
        /// case yields null instead of throwing.
        /// </summary>
        protected override string getTitle()
        {
            //
            // Überschrift
            //
            if ((Person != null) && (Person.Count > 0) && (Person.First() != null))
                return Person.First().Bezeichnung;
            return null;
        }

        protected override string getSubTitle()
        {
            //
            // Text
            //
            return Funktion;
        }

        protected override string getImage()
        {
            //
            // Bild
            //
            if ((Person != null) && (Person.Count > 0) && (Person.First() != null))
                return Person.First().Foto;
            return null;

        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            if (source is jsonFuehrungsPersonListItem)
            {
                jsonFuehrungsPersonListItem jsonSource = source as jsonFuehrungsPersonListItem;
                this.Funktion = jsonSource.funktion;
                //Personen
                this.Person = null;
                if ((jsonSource.person != null) && (jsonSource.person.Count >0))
                {
                    this.Person = new List<personItem>();

                    foreach (jsonPersonListItem pItem in jsonSource.person)
                    {
                        personItem newFuehrungsperson = new personItem();
                        newFuehrungsperson.loadFromJson(source.onrGnrAsInt, true,pItem);
                        this.Person.Add(newFuehrungsperson);
                    }
                }


                return true;
            }
            else return false;
        }
    }
}
