/*
 * Edits the message of a LabelInfo: setting LabelInfo keeps the given object as _reserve and a new
 * LabelInfo built from it as the working copy, and reading LabelInfo writes Message into that copy
 * before returning it.
 */
using EvroZa;

namespace ChimPackPro
{
    public class DlogOutilLabelViewModel : DlogBaseViewModel
    {
        private string message;
        private LabelInfo labelInfo;

        public DlogOutilLabelViewModel()
        {
            labelInfo = new LabelInfo();
        }

        public DlogOutilLabelViewModel(LabelInfo info)
        {
            LabelInfo = info;
        }

        public LabelInfo LabelInfo
        {
            get
            {
                labelInfo.Message = Message;
                return labelInfo;
            }
            set
            {
                labelInfo = new LabelInfo(value);
                _reserve = value;
                Message = labelInfo.Message;
                Modif = false;
            }
        }

        protected override void restaure()
        {
            // Reloads the text from the object passed to the LabelInfo setter, so that setter must
            // have run first.
            Message = ((LabelInfo) _reserve).Message;
            Modif = false;
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                // Assigning the same text changes nothing, so only a real change marks the dialog
                // modified.
                if (message != value)
                {
                    message = value;
                    Modif = true;
                    RaisePropertyChanged("Message");
                }
            }
        }

    }
}
