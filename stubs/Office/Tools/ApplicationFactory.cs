// Stand-in for Microsoft.Office.Tools.Word.ApplicationFactory: the VSTO factory for Word add-ins,
// built by the host around its stand-in Word application.
namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory : Factory
    {
        private readonly Microsoft.Office.Interop.Word.Application application;

        public ApplicationFactory(Microsoft.Office.Interop.Word.Application application)
        {
            this.application = application;
        }

        internal override object HostApplication => application;

        internal override object ActiveDocument => application.Documents.Count > 0 ? application.ActiveDocument : null;
    }
}
