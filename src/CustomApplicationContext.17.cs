using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZenneLin
{
    public enum RingerType { Inn, Ut }

    public class PhoneroTeliaLoginResponse
    {
        public List<long> customerIds { get; set; }
    }

    public partial class CustomApplicationContext : ApplicationContext
    {
        // Vinduene til avsluttede samtaler som _timerLukkSamtalevindu skal lukke, også når plassen er tatt av en ny samtale
        readonly List<FormSamtalestatus> avsluttedeSamtalevinduer = new List<FormSamtalestatus>();

        // Avslutter samtalen med callId: frigjør plassen, legger samtalen i anropslisten, lukker vinduet, setter Busylight ledig og logger i CRM
        public void avsluttMobilSamtale(string callId)
        {
            logg("avsluttMobilSamtale(" + callId + ")");
            int samtale = 0;
            if (samtale1aktiv && (callId == MobilConversationId1Callid || callId == MobilConversationId1CallidB)) samtale = 1;
            else if (samtale2aktiv && (callId == MobilConversationId2Callid || callId == MobilConversationId2CallidB)) samtale = 2;
            if (samtale == 0)
            {
                logg("avsluttMobilSamtale: ingen aktiv samtale med id " + callId);
                return;
            }
            string telefon = samtale == 1 ? samtale1telefon : samtale2telefon;
            bool Outgoing = samtale == 1 ? conversationMobil1Outgoing : conversationMobil2Outgoing;
            string crmIdSamtale = samtale == 1 ? samtale1crmId : samtale2crmId;
            if (anropsantall < anropsliste.GetLength(1))
            {
                anropsliste[0, anropsantall] = samtale == 1 ? samtale1start : samtale2start;
                anropsliste[1, anropsantall] = telefon;
                anropsliste[2, anropsantall] = samtale == 1 ? samtale1navn : samtale2navn;
                anropsliste[3, anropsantall] = samtale == 1 ? samtale1info : samtale2info;
                anropsliste[4, anropsantall] = crmIdSamtale;
                anropsliste[5, anropsantall] = samtale == 1 ? samtale1crmPerson : samtale2crmPerson;
                anropsliste[6, anropsantall] = DateTime.Now.ToString();
                anropsantall++;
            }
            if (samtale == 1)
            {
                samtale1aktiv = false;
                MobilConversationId1Terminalid = "";
                MobilConversationId1Callid = "";
                MobilConversationId1CallidB = "";
                conversationMobil1Etablert = false;
            }
            else
            {
                samtale2aktiv = false;
                MobilConversationId2Terminalid = "";
                MobilConversationId2Callid = "";
                MobilConversationId2CallidB = "";
                conversationMobil2Etablert = false;
            }
            if (callId == "Telenor") TelenorCallVinduAktivt = false;

            if (_timerLukkSamtalevindu != null && oppslagsvinduSekunder > 0)
            {
                timerLukkSamtalevinduAktiv = true;
                FormSamtalestatus vindu = samtale == 1 ? infoForm1 : infoForm2;
                if (vindu != null) avsluttedeSamtalevinduer.Add(vindu);
                _timerLukkSamtalevindu.Stop();
                _timerLukkSamtalevindu.Start();
            }
            else
            {
                FormSamtalestatus vindu = samtale == 1 ? infoForm1 : infoForm2;
                if (vindu != null) sjekkForm.Invoke(new MethodInvoker(vindu.Close));
            }
            if (busylightAktiver) BusyLightLedig("avsluttMobilSamtale", callId);

            // Zendesk: en ukjent innringer blir ny kontakt (CrmHistorikkInn 2)
            if (medCrm && ((crmIdSamtale != "" && ((Outgoing && CrmHistorikkUt == 3) || (!Outgoing && CrmHistorikkInn == 3) || crmSakAutomatisk == 2 || CrmDynamicsTimeforing == 2))
                || (crmIdSamtale == "" && crmVersjon == "8" && !Outgoing && CrmHistorikkInn == 2)))
                crmoppslag(telefon, Outgoing, false, true, false, 'H', 0, samtale, false);
        }

        // Et anrop som ringer inn (eller ut) registreres som ny samtale
        void ringer(string nummer, string info, string navn, string callId, RingerType type, string kø)
        {
            logg("ringer(" + nummer + "," + info + "," + callId + "," + type.ToString() + ")");
            if (busylightAktiver) BusyLightRing("ringer " + nummer);
            nyMobilSamtaleAsync(callId, nummer, type == RingerType.Ut, false, false, "", kø);
        }

        // Samtaleinfo på formen "#<base32>#": "TelefontestSmartCall001" + nummer (8) + eget nummer (8)
        void hentSamtaleinfo(string nummer, string info, string navn, bool innkommende, string callId)
        {
            string tekst = new VoyagerKrypto().decryptDataBase32(nummer.Trim('#'));
            logg("hentSamtaleinfo(" + tekst + "," + callId + ")");
            string telefon = tekst.Substring("TelefontestSmartCall001".Length, 8);
            if (busylightAktiver) BusyLightOpptatt("hentSamtaleinfo " + telefon, callId);
            nyMobilSamtaleAsync(callId, telefon, !innkommende, false, false, "", "");
        }

        void StartSamtale()
        {
            logg("StartSamtale");
        }

        void AvsluttSamtale()
        {
            logg("AvsluttSamtale");
        }

        public void call()
        {
            logg("call");
        }

        void PhoneroTeliaOnStatus(string json)
        {
            logg("PhoneroTelia event: " + json);
        }

        void PhoneroTeliaWebSocket_OnOpen(object sender, EventArgs e)
        {
            logg("PhoneroTeliaWebSocket_OnOpen");
        }

        void PhoneroTeliaWebSocket_OnError(object sender, WebSocketSharp.ErrorEventArgs e)
        {
            logg("PhoneroTeliaWebSocket_OnError: " + e.Message);
            forceRestartPhoneroConnectionPgaSessioExpired = true;
        }

        void APIlogout()
        {
            logg("APIlogout");
            if (PhoneroTeliaWebSocket != null && PhoneroTeliaWebSocket.IsAlive) PhoneroTeliaWebSocket.Close();
            TeliaRunning = false;
        }

        async Task<bool> UnifonAPIlogin()
        {
            logg("UnifonAPIlogin");
            return false;
        }
    }
}
