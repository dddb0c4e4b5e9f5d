// Stand-in for the COM interface of the SuperOffice Windows client (SuperOffice.COM.Application),
// which no package serves and Linux cannot host. The client only shows things, so the stand-in
// writes one line per request to SuperOfficeClient.log in the temp folder.
using System;
using System.IO;

namespace SuperOffice.COM.Application
{
    public enum SOTableId { vt_AppointmentTask }

    public enum SOContexts { BaseSO, ctxContact, sosCxPersonList, co_ctxContactEventsPanel, co_ctxEmployeeSubordinatesPanel }

    public enum SOSubContexts { co_ctxContactPersonsPersonArchive }

    public interface SOApplication
    {
        SOCurrent CurrentPerson { get; }
        SOCurrent CurrentContact { get; }
        SOAppointment CurrentAppointment { get; }
        SOContext Context { get; }
        SOListItem GetListItem(SOTableId table, int id);
        void OpenStandardAppointmentDialog(int appointmentId, bool modal);
    }

    public class SOApplicationClass : SOApplication
    {
        static readonly object laas = new object();

        public SOCurrent CurrentPerson { get; } = new SOCurrent("person");
        public SOCurrent CurrentContact { get; } = new SOCurrent("contact");
        public SOAppointment CurrentAppointment { get; } = new SOAppointment();
        public SOContext Context { get; } = new SOContext();

        public SOListItem GetListItem(SOTableId table, int id) => new SOListItem { Table = table, Id = id };

        /// <summary>
        /// In this stub the modal flag is ignored and no dialog opens; only the current
        /// appointment's person, contact and task are logged.
        /// </summary>
        public void OpenStandardAppointmentDialog(int appointmentId, bool modal)
        {
            SOAppointment a = CurrentAppointment;
            Logg("appointment dialog " + appointmentId + ": person " + a.Person?.Identity + ", contact " + a.Contact?.Identity + ", task " + a.Task?.Table + " " + a.Task?.Id);
        }

        internal static void Logg(string linje)
        {
            lock (laas)
                File.AppendAllText(Path.Combine(Path.GetTempPath(), "SuperOfficeClient.log"), DateTime.Now.ToString("s") + " " + linje + Environment.NewLine);
        }
    }

    // The person, contact or appointment that the client shows.
    public class SOCurrent
    {
        readonly string hva;

        internal SOCurrent(string hva)
        {
            this.hva = hva;
        }

        public int Identity { get; private set; }

        public void ChangeIdentity(int id)
        {
            Identity = id;
            SOApplicationClass.Logg(hva + " " + id);
        }
    }

    public class SOAppointment : SOCurrent
    {
        internal SOAppointment() : base("appointment") { }

        public SOCurrent Person { get; set; }
        public SOCurrent Contact { get; set; }
        public SOListItem Task { get; set; }

        public void SetDefaultsCall() => SOApplicationClass.Logg("appointment defaults: call");
    }

    public class SOListItem
    {
        internal SOTableId Table;
        internal int Id;
    }

    public class SOContext
    {
        public SOContexts CurrentPanel { set => SOApplicationClass.Logg("panel " + value); }
        public SOSubContexts CurrentSubMode { set => SOApplicationClass.Logg("sub mode " + value); }
    }
}
