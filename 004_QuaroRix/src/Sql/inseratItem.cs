/*
 * Holds one classified advertisement, filled by loadJsonData from a jsonInseratListItem after the
 * base class's loadFromJson has taken over the ids. Title, subtitle, image and item date come from
 * Bezeichnung, Datum and Foto. The rubric name becomes KategorieText, while RubrikTypId,
 * InseratTypId and TypoOnrList keep the ids.
 */
using QuaroRix.Json;
using System;
using System.Collections.Generic;

namespace QuaroRix.Sql
{
    /// <summary>
    /// One classified advertisement: title, date as subtitle, text, contact, link and attachment,
    /// with the type, rubric and categories the list filters by.
    /// </summary>
    public class inseratItem : itemBase
    {
        private string _Bezeichnung;
        private DateTime _Datum;
        private string _Text;
        private string _Kontakt;
        private string _Email;
        private string _Link;
        private string _LinkBez;
        private string _Datei;
        private string _DateiBez;
        private string _DateiSize;
        private string _DateiExtension;
        private int _RubrikTypId;
        private int _InseratTypId;
        private List<jsonTypoListItem> _TypoOnrList = new List<jsonTypoListItem>();
        private string _Foto;

        public string Bezeichnung { get => _Bezeichnung; set => SetProperty(ref _Bezeichnung, value); }
        public DateTime Datum { get => _Datum; set => SetProperty(ref _Datum, value); }
        public string Text { get => _Text; set => SetProperty(ref _Text, value); }
        public string Kontakt { get => _Kontakt; set => SetProperty(ref _Kontakt, value); }
        public string Email { get => _Email; set => SetProperty(ref _Email, value); }
        public string Link { get => _Link; set => SetProperty(ref _Link, value); }
        public string LinkBez { get => _LinkBez; set => SetProperty(ref _LinkBez, value); }
        public string Datei { get => _Datei; set => SetProperty(ref _Datei, value); }
        public string DateiBez { get => _DateiBez; set => SetProperty(ref _DateiBez, value); }
        public string DateiSize { get => _DateiSize; set => SetProperty(ref _DateiSize, value); }
        public string DateiExtension { get => _DateiExtension; set => SetProperty(ref _DateiExtension, value); }
        public int RubrikTypId { get => _RubrikTypId; set => SetProperty(ref _RubrikTypId, value); }
        public int InseratTypId { get => _InseratTypId; set => SetProperty(ref _InseratTypId, value); }
        public List<jsonTypoListItem> TypoOnrList { get => _TypoOnrList; set => SetProperty(ref _TypoOnrList, value); }
        public string Foto { get => _Foto; set => SetProperty(ref _Foto, value); }

        protected override string getTitle()
        {
            return Bezeichnung;
        }

        /// <summary>The date (dd.MM.yyyy), null when there is none.</summary>
        protected override string getSubTitle()
        {
            // A null subtitle makes the base's SubTitleVisible false, so an ad without a date
            // shows no subtitle line; 1 February 2024, for example, gives 01.02.2024.
            return Datum == DateTime.MinValue ? null : Datum.ToString("dd.MM.yyyy");
        }

        protected override string getImage()
        {
            // Foto drives the base's Image and HasImage; null or empty means no picture.
            return Foto;
        }

        protected override DateTime getItemDate()
        {
            // The base's ItemDate and DateListViewDate both read this date.
            return Datum;
        }

        protected override bool loadJsonData(bool jsonIsList, jsonDataItem source)
        {
            // Only a jsonInseratListItem is read; other sources return false with the fields left
            // untouched.
            if (source is jsonInseratListItem json)
            {
                Bezeichnung = json.bez;
                Datum = json.datum;
                Text = json.text;
                Kontakt = json.kontakt;
                Email = json.email;
                Link = json.link;
                LinkBez = json.linkbez;
                Datei = json.datei;
                DateiBez = json.dateibez;
                DateiSize = json.dateisize;
                DateiExtension = json.dateiextension;
                RubrikTypId = json.rubriktypid;
                InseratTypId = json.inserattypid;
                // A missing typoonrlist becomes an empty list, so TypoOnrList can be enumerated
                // without a null check after loading.
                TypoOnrList = json.typoonrlist ?? new List<jsonTypoListItem>();
                Foto = json.foto;
                // Setting KategorieText also raises HasKategorieText, which is true only for a
                // non-empty rubric name.
                KategorieText = json.rubriktypbez;
                return true;
            }

            return false;
        }
    }
}
