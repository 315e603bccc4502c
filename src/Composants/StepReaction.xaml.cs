/*
 * A WPF control that shows one reaction step: a label, input and output markers that callers can
 * show or hide, and two rich text boxes listing the step's input and output strings. Each list
 * setter puts one string per line, builds a single paragraph with RichTextUtil, and replaces the
 * box's content with it.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using JalteNex;

namespace Composants
{
    /// <summary>
    /// Interaction logic for StepReaction.xaml
    /// </summary>
    public partial class StepReaction : UserControl
    {
        public StepReaction()
        {
            InitializeComponent();
        }

        public void ShowEntre(Boolean show)
        {
            // Collapsed rather than Hidden, so a hidden marker also gives up its layout space.
            Entre.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }
        public void ShowSort(Boolean show)
        {
            Sort.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }
        public void SetLabel(String labelEtape)
        {
            LabelEtape.Content = labelEtape;
        }

        public void SetInputListe(StringCollection input)
        {
            String s = "";
            for (int i = 0; i < input.Count; i++)
            {
                s += input[i];
                // Every entry, the last one too, ends with CRLF, and an empty collection gives an
                // empty paragraph.
                s += "\r\n";
            }
            Paragraph P = RichTextUtil.String2Paragraph(s, TextAlignment.Center);
            // The paragraph is built centred, then set to left-aligned here.
            P.TextAlignment = TextAlignment.Left;
            // Clearing first makes each call replace the list instead of appending to it.
            InputListe.Document.Blocks.Clear();
            InputListe.Document.TextAlignment = TextAlignment.Left;
            InputListe.Document.Blocks.Add(P);
        }

        public void SetOutputListe(StringCollection output)
        {
            String s = "";
            for (int i = 0; i < output.Count; i++)
            {
                s += output[i];
                s += "\r\n";
            }
            Paragraph P = RichTextUtil.String2Paragraph(s, TextAlignment.Center);
            // This mirrors SetInputListe, but the output list is right-aligned.
            P.TextAlignment = TextAlignment.Right;
            OutputListe.Document.Blocks.Clear();
            OutputListe.Document.TextAlignment = TextAlignment.Right;
            OutputListe.Document.Blocks.Add(P);
        }
    }
}
