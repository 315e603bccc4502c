using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace ChimPackPro {
/// <summary>
/// Pour les Enregistrements ou impressions en tachtes de fond
/// </summary>
public class DoJob {
    /// <summary>
    /// Shaped as BackgroundWorker handlers so a save or print can run off the UI thread; Args is
    /// the job's untyped input.
    /// </summary>
    public DoWorkEventHandler Job {get; set;}
    public RunWorkerCompletedEventHandler Termine {get; set;}
    public Object Args {get; set;}
}
}
