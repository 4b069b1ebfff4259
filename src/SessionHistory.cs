using System;
using System.Collections.Generic;
using System.IO;
using System.Timers;
using System.Xml;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Writes <see cref="HistoryEntry"/> items to XML files, flushing them on a timer
/// </summary>
internal sealed class SessionHistory
{
    #region Fields (3)

    /// <summary>
    /// Lock to be used when working with the file.
    /// </summary>
    private readonly object fileWriteLock;

    /// <summary>
    /// Queue used to store commands that are to be written.
    /// </summary>
    private readonly Queue<HistoryEntry> sqlHistoryCommands;

    /// <summary>
    /// Instance of the queue writer timer
    ///  which periodically acts to flush the in-memory queue to file
    /// </summary>
    private Timer timer;

    #endregion Fields

    #region Constructors (1)

    /// <summary>
    /// Initializes a new instance of the <see cref="SessionHistory"/> class.
    /// </summary>
    public SessionHistory()
    {
        this.fileWriteLock = new object();

        // 100 is only the starting capacity; the queue grows beyond it.
        this.sqlHistoryCommands = new Queue<HistoryEntry>(100);

        this.timer = new Timer();

        this.timer.Elapsed += this.HandleQueueTimerElapsedEvent;
        this.timer.AutoReset = true;

        // When saving is disabled the timer is not started; Add starts it once saving is enabled.
        if (!ActionLoggerSettings.GetInstance().FileSaveEnabled)
            return;

        if (ActionLoggerSettings.GetInstance().FileSaveInterval > 0)
        {
            // The setting is in seconds and the timer uses milliseconds, so 30 becomes 30000.
            this.timer.Interval = ActionLoggerSettings.GetInstance().FileSaveInterval * 1000;

            this.timer.Start();
        }
    }

    #endregion Constructors

    #region Methods (6)

    // Public Methods (2)

    /// <summary>
    /// Stores the command
    /// </summary>
    public void Add(HistoryEntry commandToAdd)
    {
        // Saving was switched off after entries were queued, so the queue is drained once and the
        // new entry is not stored.
        if (!ActionLoggerSettings.GetInstance().FileSaveEnabled)
        {
            // Saving is disabled: flush what is queued
            // and do not add to the queue
            if (this.timer != null)
                this.timer.Enabled = false;

            lock (this.fileWriteLock)
            {
                this.Save();
            }
        }
        else
        {
            // The timer saves on a thread-pool thread, so the queue is only touched under the lock.
            lock (this.fileWriteLock)
            {
                this.sqlHistoryCommands.Enqueue(commandToAdd);
            }

            // If no interval set, callhandle every time
            if (ActionLoggerSettings.GetInstance().FileSaveInterval > 0)
            {
                // If necessary - reinitialize timer
                if (this.timer.Interval != ActionLoggerSettings.GetInstance().FileSaveInterval * 1000)
                {
                    this.timer.Interval = ActionLoggerSettings.GetInstance().FileSaveInterval * 1000;
                }

                // Discard the previous interval and start a new one
                this.timer.Enabled = true;
            }
            else
            {
                // An interval of zero or less writes each entry as soon as it is added instead of
                // batching.
                lock (this.fileWriteLock)
                {
                    this.Save();
                }

                this.timer.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Saves all data
    /// </summary>
    public void AppClosingStart()
    {
        if (this.timer != null)
            this.timer.Enabled = false;
        // Shutdown stops the timer first, so no new tick starts; the lock waits for a tick that is
        // already saving.
        lock (this.fileWriteLock)
        {
            this.Save();
        }
    }

    // Private Methods (4)

    private void HandleQueueTimerElapsedEvent(object sender, ElapsedEventArgs eventArgs)
    {
        lock (this.fileWriteLock)
        {
            this.Save();
        }
    }

    /// <summary>
    /// Saves one or more commands to file
    /// </summary>
    private void Save()
    {
        while (this.sqlHistoryCommands.Count > 0)
        {
            var commandToAdd = this.sqlHistoryCommands.Peek();
            this.SaveCommandToFile(commandToAdd);
            // The entry is removed only after it has been written, so if a write throws it stays
            // at the head of the queue and is retried on the next save. Entries behind it wait
            // until it succeeds.
            this.sqlHistoryCommands.Dequeue();
        }
    }
    /// <summary>
    /// Saves the command to a file
    /// </summary>
    private void SaveCommandToFile(HistoryEntry commandToAdd)
    {
        string fileName = string.Empty;

        try
        {
            // File name format
            // < dir >\ [date] \ [server]. xml
            string mainFolder = ActionLoggerSettings.GetInstance().FileSaveMainPath;

            // The folder comes from the day of writing, not from the entry's StartDateTime, so an
            // entry queued before midnight can land in the next day's folder.
            var currentDateTime = DateTime.Today;

            var directory = Directory.CreateDirectory(Path.Combine(mainFolder, currentDateTime.ToString("yyyyMMdd")));

            // A named instance "srv\inst" gives "srv$inst.xml", not a sub-folder.
            fileName = Path.Combine(directory.FullName, commandToAdd.ServerInstance.Replace('\\', '$') + ".xml");

            // Monitor locks are re-entrant, so taking this lock again inside a Save that already
            // holds it does not deadlock.
            lock (this.fileWriteLock)
            {
                try
                {
                    this.SaveCommandXmlToFile(fileName, commandToAdd);
                }
                catch
                {
                    // Try append date and time to the file name
                    fileName = Path.Combine(directory.FullName, commandToAdd.ServerInstance.Replace('\\', '$') + "_" + DateTime.Now.ToString("yyMMdd-HHmmssfff") + ".xml");
                    this.SaveCommandXmlToFile(fileName, commandToAdd);
                }
            }
        }
        catch (Exception e)
        {
            // fileName stays empty if the failure happened before a path was built.
            e.Data.Add("FileName", fileName);
            e.Data.Add("DatabaseName", commandToAdd.DatabaseName);
            e.Data.Add("LoginName", commandToAdd.LoginName);
            e.Data.Add("Commandtext length", commandToAdd.CommandText.Length);

            // A bare throw keeps the original stack trace. The Data entries added above travel
            // with the exception for diagnosis.
            throw;
        }
    }

    private void SaveCommandXmlToFile(string fileName, HistoryEntry commandToAdd)
    {
        // Connection entries with no session start time are skipped without writing anything, yet
        // Save still dequeues them, so they are dropped rather than retried.
        if (commandToAdd.IsConnectionCommand && commandToAdd.SessionStartDateTime == DateTime.MinValue)
            return;


        var xmlWriterSettings = new XmlWriterSettings
                                    {
                                        OmitXmlDeclaration = true,
                                        CheckCharacters = false
                                    };

        // The file is opened in append mode. Each call adds one ActionItem element, and no
        // declaration or root element is written, so the file is a run of fragments.
        using (var textWriter = new StreamWriter(fileName, true))
        {
            using (var xmlStreamWriter = XmlWriter.Create(textWriter, xmlWriterSettings))
            {
                xmlStreamWriter.WriteStartElement("ActionItem");

                if (commandToAdd.IsConnectionCommand == false)
                {
                    xmlStreamWriter.WriteStartElement("Command");
                    xmlStreamWriter.WriteCData(commandToAdd.CommandText);
                    xmlStreamWriter.WriteEndElement();

                    xmlStreamWriter.WriteStartElement("DatabaseName");
                    xmlStreamWriter.WriteCData(commandToAdd.DatabaseName);
                    xmlStreamWriter.WriteEndElement();

                    xmlStreamWriter.WriteStartElement("Username");
                    xmlStreamWriter.WriteCData(commandToAdd.LoginName);
                    xmlStreamWriter.WriteEndElement();

                    string startDateTime = commandToAdd.StartDateTime.ToString("yyyy-MM-ddTHH:mm:ss.ffffff");

                    xmlStreamWriter.WriteStartElement("StartTime");
                    xmlStreamWriter.WriteCData(startDateTime);
                    xmlStreamWriter.WriteEndElement();

                    xmlStreamWriter.WriteStartElement("SessionID");
                    xmlStreamWriter.WriteCData(commandToAdd.SessionSpid);
                    xmlStreamWriter.WriteEndElement();
                }
                else
                {
                    xmlStreamWriter.WriteAttributeString("Type", "Connection");

                    xmlStreamWriter.WriteStartElement("StartTime");
                    xmlStreamWriter.WriteCData(commandToAdd.StartDateTime.ToString("yyyy-MM-ddTHH:mm:ss.ffffff"));
                    xmlStreamWriter.WriteEndElement();

                    xmlStreamWriter.WriteStartElement("SessionStartTime");
                    xmlStreamWriter.WriteCData(commandToAdd.SessionStartDateTime.ToString("yyyy-MM-ddTHH:mm:ss.ffffff"));
                    xmlStreamWriter.WriteEndElement();
                }
                xmlStreamWriter.WriteEndElement();
            }
        }
    }

    #endregion Methods
}
