namespace ZenneLin
{
    // Resultatet av et 1881-oppslag på innringer (fylles av apioppslag1881nyver)
    public class Api1881Resultat
    {
        public string innringernavn = "";
        public string orgnummer = "";
        public string id1881 = "";
        public string epost = "";
        public string www = "";
        public string nummermobil = "";
        public string nummerfast = "";
    }

    public class CookieHandler
    {
    }
}
