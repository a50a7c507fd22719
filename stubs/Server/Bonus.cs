// Stand-in of the bonus world's server side: the user's own counts on coupons and stamp passes, and the rules of redeeming and stamping.
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.Globalization;
using System.Text.Json.Nodes;

namespace Gem2Go.StandIn;

/// <summary>
/// Coupons (bonusweltcoupon.json) and stamp passes (bonusweltstempelpass.json) of a municipality.
/// What a user did is read back from the store: setData cashcoupon, collectstempelpass and
/// cashstempelpass lines (fields useronr, onr / qronr) that were not refused.
/// - getData adds the user of the session's counts: anzahleingeloest on coupons; anzahlgesammelt,
///   canBenutzerInsertStempelpass and canBenutzerCashStempelpass on stamp passes. The card (pcard)
///   is the user's own (useronr), else the one without useronr; without a session there is none.
/// - cashcoupon is refused without a user, outside gueltigAb..gueltigBis, when the user has
///   redeemed it anzahlprobenutzer times or all anzahl coupons are gone.
/// - collectstempelpass (the pass's qrcodeonr) is refused when the pass is full, else answers the
///   stamps collected; cashstempelpass is refused when it is not full yet or the user has cashed it
///   anzahlprobenutzer times. Cashing empties it.
/// - Joining and leaving the programme (joinbonusprogram, leavebonusprogram) is kept per user; the
///   login answers the user's status.
/// </summary>
public sealed partial class StandInServer
{
    /// <summary>The user each login session belongs to.</summary>
    readonly ConcurrentDictionary<string, string> sessionUsers = new ConcurrentDictionary<string, string>();

    JsonNode BonusCounts(string type, int gnr, string sessionId, JsonNode result)
    {
        bool coupons = type.StartsWith("bonusweltcoupon"), passes = type.StartsWith("bonusweltstempelpass");
        if ((!coupons && !passes && type != "pcard") || result is not JsonArray items) { return result; }
        string user = sessionId != null && sessionUsers.TryGetValue(sessionId, out string u) ? u : null;
        if (type == "pcard")
        {
            JsonNode card = user == null ? null : items.FirstOrDefault(i => Str(i, "useronr") == user) ?? items.FirstOrDefault(i => Str(i, "useronr") == null);
            return card == null ? new JsonArray() : new JsonArray(card.DeepClone());
        }
        foreach (JsonObject item in items.OfType<JsonObject>())
        {
            if (coupons)
            {
                item["anzahleingeloest"] = Done("cashcoupon", gnr, user, "onr", Str(item, "onr"));
                continue;
            }
            int stamps = Stamps(gnr, user, item), size = Int(item, "anzahlstempel");
            item["anzahlgesammelt"] = stamps;
            item["canBenutzerInsertStempelpass"] = user != null && stamps < size;
            item["canBenutzerCashStempelpass"] = user != null && stamps >= size && !UsedUp(item, Done("cashstempelpass", gnr, user, "onr", Str(item, "onr")));
        }
        return result;
    }

    /// <summary>Why the request is refused (shown to the user), or null when it may be kept.</summary>
    string BonusRefusal(string type, int gnr, Dictionary<string, string> form)
    {
        if (type != "cashcoupon" && type != "collectstempelpass" && type != "cashstempelpass") { return null; }
        string user = form.GetValueOrDefault("useronr");
        if (string.IsNullOrEmpty(user) || user == "0") { return "Bitte melde dich für die Bonuswelt an."; }

        if (type == "cashcoupon")
        {
            JsonObject coupon = BonusEntry(gnr, "bonusweltcoupon", "onr", form.GetValueOrDefault("onr"));
            if (coupon == null) { return "Diesen Coupon gibt es nicht."; }
            if (!Valid(coupon)) { return "Der Coupon ist nicht gültig."; }
            if (UsedUp(coupon, Done(type, gnr, user, "onr", Str(coupon, "onr")))) { return "Du hast diesen Coupon bereits eingelöst."; }
            if (Int(coupon, "anzahl") > 0 && Done(type, gnr, null, "onr", Str(coupon, "onr")) >= Int(coupon, "anzahl")) { return "Alle Coupons sind bereits vergeben."; }
            return null;
        }

        JsonObject pass = type == "collectstempelpass" ? BonusEntry(gnr, "bonusweltstempelpass", "qrcodeonr", form.GetValueOrDefault("qronr")) : BonusEntry(gnr, "bonusweltstempelpass", "onr", form.GetValueOrDefault("onr"));
        if (pass == null) { return "Diesen Stempelpass gibt es nicht."; }
        if (!Valid(pass)) { return "Der Stempelpass ist nicht gültig."; }
        int stamps = Stamps(gnr, user, pass), size = Int(pass, "anzahlstempel");
        if (type == "collectstempelpass") { return stamps >= size ? "Der Stempelpass ist schon voll." : null; }
        if (stamps < size) { return "Es fehlen noch Stempel."; }
        return UsedUp(pass, Done(type, gnr, user, "onr", Str(pass, "onr"))) ? "Du hast diesen Stempelpass bereits eingelöst." : null;
    }

    /// <summary>
    /// The user's bonus status: 3902 (member) after joinbonusprogram, 3901 before it and after
    /// leaving (leavebonusprogram, or joinbonusprogram with rejoin, which the profile sends to leave).
    /// </summary>
    int BonusStatus(string gnr, string user)
    {
        var changes = new[] { "joinbonusprogram", "leavebonusprogram" }.SelectMany(t => Stored(t).Select(r => (t, r)))
            .Where(c => Str(c.r, "gnr") == gnr && !string.IsNullOrEmpty(user) && Str(c.r["fields"], "useronr") == user).OrderBy(c => Str(c.r, "time"), StringComparer.Ordinal).ToList();
        return changes.Count > 0 && changes[^1].t == "joinbonusprogram" && !string.Equals(Str(changes[^1].r["fields"], "rejoin"), "true", StringComparison.OrdinalIgnoreCase) ? 3902 : 3901;
    }

    /// <summary>What a collected stamp answers: the stamps on the pass now, of how many.</summary>
    string StampMessage(int gnr, Dictionary<string, string> form)
    {
        JsonObject pass = BonusEntry(gnr, "bonusweltstempelpass", "qrcodeonr", form.GetValueOrDefault("qronr"));
        return pass == null ? null : $"Stempel gesammelt: {Stamps(gnr, form.GetValueOrDefault("useronr"), pass)} von {Int(pass, "anzahlstempel")}";
    }

    JsonObject BonusEntry(int gnr, string file, string key, string value)
    {
        string path = Path.Combine(dataDir, gnr.ToString(CultureInfo.InvariantCulture), file + ".json");
        return value == null || !File.Exists(path) ? null
            : (ResolveDates(JsonNode.Parse(File.ReadAllText(path))) as JsonArray)?.OfType<JsonObject>().FirstOrDefault(e => Str(e, key) == value);
    }

    static bool Valid(JsonObject entry)
    {
        DateTime ab = Date(entry, "gueltigAb"), bis = Date(entry, "gueltigBis");
        return ab <= DateTime.Now && (bis == DateTime.MinValue || bis >= DateTime.Now);
    }

    static bool UsedUp(JsonObject entry, int done) => Int(entry, "anzahlprobenutzer") > 0 && done >= Int(entry, "anzahlprobenutzer");

    static int Int(JsonNode entry, string key) => int.TryParse(Str(entry, key), out int n) ? n : 0;

    /// <summary>Stamps on the user's pass since it was last cashed (each cashing uses up a full pass).</summary>
    int Stamps(int gnr, string user, JsonObject pass) => user == null ? 0
        : Done("collectstempelpass", gnr, user, "qronr", Str(pass, "qrcodeonr")) - Int(pass, "anzahlstempel") * Done("cashstempelpass", gnr, user, "onr", Str(pass, "onr"));

    /// <summary>The kept (not refused) requests of the type for the entry, by the user or by anyone (user null).</summary>
    int Done(string type, int gnr, string user, string key, string value)
    {
        return Stored(type).Count(r => r["success"]?.GetValue<bool>() != false
            && Str(r, "gnr") == gnr.ToString(CultureInfo.InvariantCulture) && Str(r["fields"], key) == value && (user == null || Str(r["fields"], "useronr") == user));
    }
}
