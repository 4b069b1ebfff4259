/*
 * Buffers history entries in a queue and passes them to ProcessQueue from a repeating timer while
 * DbSaveEnabled is set. Enqueue, ResetTimer and the timer handler all swallow exceptions.
 */
using SSMSToolsPackFeatures.SqlHistory;
using System;
using System.Collections.Generic;
using System.Timers;

internal sealed partial class PendingEntryWriter
{
  private Timer timer;
  private Queue<HistoryEntry> pendingEntries;
  private object syncRoot;

  public PendingEntryWriter()
  {
    // Created before the try block, so it exists even if reading the settings throws.
    this.syncRoot = new object();
    try
    {
      this.pendingEntries = new Queue<HistoryEntry>(16);
      this.timer = new Timer();
      this.timer.AutoReset = true;
      this.timer.Elapsed += new ElapsedEventHandler(this.OnTimerElapsed);
      // DbSaveInterval is in seconds and the timer takes milliseconds, so 30 becomes 30000.
      this.timer.Interval = (double) (ActionLoggerSettings.GetInstance().DbSaveInterval * 1000);
      // With saving disabled, the timer is set up but not started.
      if (!ActionLoggerSettings.GetInstance().DbSaveEnabled)
        return;
      this.timer.Start();
    }
    catch (Exception)
    {
    }
  }

  public void Enqueue(HistoryEntry entry)
  {
    try
    {
      // When saving is off, the new entry is dropped, the timer is stopped and ProcessQueue runs.
      if (!ActionLoggerSettings.GetInstance().DbSaveEnabled)
      {
        this.timer.Enabled = false;
        this.ProcessQueue();
      }
      else
      {
        this.pendingEntries.Enqueue(entry);
        // Setting Interval on a running timer restarts its count, so it is set only when the saved
        // interval has changed.
        if (this.timer.Interval != (double) (ActionLoggerSettings.GetInstance().DbSaveInterval * 1000))
          this.timer.Interval = (double) (ActionLoggerSettings.GetInstance().DbSaveInterval * 1000);
        this.timer.Enabled = true;
      }
    }
    catch (Exception)
    {
    }
  }

  public void ResetTimer()
  {
    try
    {
      // The timer stays stopped until the next Enqueue enables it again.
      this.timer.Enabled = false;
      if (ActionLoggerSettings.GetInstance().DbSaveEnabled)
        this.ProcessQueue();
    }
    catch (Exception)
    {
    }
  }

  private void OnTimerElapsed(object sender, ElapsedEventArgs e)
  {
    try
    {
      if (ActionLoggerSettings.GetInstance().DbSaveEnabled)
        this.ProcessQueue();
    }
    catch (Exception)
    {
    }
  }
}
