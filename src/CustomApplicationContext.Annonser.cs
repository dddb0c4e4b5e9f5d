/*
 * Keeps a rotating queue of up to five ads for the call window. hentAnnonser merges the shared ads
 * and the reseller's own ads from the web service into one catalog. fyllAnnonser walks that
 * catalog round-robin, downloading each missing image to the temp folder and copying the ad's
 * fields into the slot arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using ZenneLin.ServiceReference1;

namespace ZenneLin
{
    public partial class CustomApplicationContext : ApplicationContext
    {
        // Annonsene fra serveren i den rekkefølgen de vises: fellesannonsene (med plass i fellesannonselisteId) og
        // forhandlerens egne (-1: visningene logges ikke)
        List<KeyValuePair<Ad, int>> annonsekatalog = new List<KeyValuePair<Ad, int>>();
        /// <summary>
        /// Index of the next catalog entry to queue; it wraps past the end, so with 3 entries 2 is
        /// followed by 0.
        /// </summary>
        int nesteAnnonse = 0;

        // Henter fellesannonsene og forhandlerens egne annonser; visningene telles per fellesannonse
        void hentAnnonser(Service1Client klient)
        {
            // Null ad arrays from the service become empty arrays, so the counts and the
            // concatenation below still work.
            Ad[] felles = klient.GetAdsFelles(Program.lisensnummer, Program.lisenskey, programversjon).Annonser ?? new Ad[0];
            Ad[] egne = klient.GetAds(Program.lisensnummer, Program.lisenskey).Annonser ?? new Ad[0];
            fellesannonselisteId = felles.Select(a => a.Id.ToString()).ToArray();
            fellesannonselisteVisninger = new int[felles.Length];
            // Shared ads keep their position as the value (2 shared and 1 own give 0, 1, -1),
            // which indexes fellesannonselisteId and fellesannonselisteVisninger.
            annonsekatalog = felles.Select((a, i) => new KeyValuePair<Ad, int>(a, i)).Concat(egne.Select(a => new KeyValuePair<Ad, int>(a, -1))).ToList();
            nesteAnnonse = 0;
            logg("Annonser: " + felles.Length + " fellesannonser og " + egne.Length + " forhandlerannonser");
        }

        // Fyller annonsekøen (plass 1-5) med de neste annonsene og lagrer bildet til hver der samtalevinduet ser etter det
        void fyllAnnonser()
        {
            try
            {
                Service1Client klient = new Service1Client(new BasicHttpBinding(), new EndpointAddress("http://service.example/service.svc"));
                if (annonsekatalog.Count == 0) hentAnnonser(klient);
                int feil = 0;
                // feil counts ads skipped for having no image, so the loop ends even if no ad has
                // one. An empty catalog never enters the loop, so the modulo below never divides
                // by zero.
                while (annonseantall < 5 && feil < annonsekatalog.Count)
                {
                    Ad annonse = annonsekatalog[nesteAnnonse].Key;
                    int id = annonsekatalog[nesteAnnonse].Value;
                    nesteAnnonse = (nesteAnnonse + 1) % annonsekatalog.Count;
                    // The id is padded to six digits (id 42 gives SC000042.jpg), and an existing
                    // file is reused without downloading.
                    string bildefil = tempPath + "SC" + annonse.Id.ToString("000000") + ".jpg";
                    if (!File.Exists(bildefil))
                    {
                        using (Stream bilde = klient.GetAd(Program.lisensnummer, annonse.Id.ToString()))
                        using (FileStream fil = File.Create(bildefil))
                            bilde.CopyTo(fil);
                        if (new FileInfo(bildefil).Length == 0)
                        {
                            logg("Annonse " + annonse.Id + " har ikke bilde");
                            File.Delete(bildefil);
                            feil++;
                            continue;
                        }
                    }
                    // The count is raised before it is used as an index, so from an empty queue
                    // the first ad lands in slot 1.
                    annonseantall++;
                    annonseliste[annonseantall] = annonse.Id;
                    annonseid[annonseantall] = id;
                    annonsenavn[annonseantall] = annonse.Navn ?? "";
                    annonsetlf[annonseantall] = annonse.Tlf ?? "";
                    annonseurl[annonseantall] = annonse.Url ?? "";
                }
                logg("Annonser i køen: " + annonseantall);
            }
            catch (Exception ex)
            {
                logg("Exception Message (fyllAnnonser): " + ex.Message);
            }
        }
    }
}
