// Stand-in for Aspose.Email's Storage.Pst and Mapi classes, which need a paid licence and can't be used
// here. Reading and writing real .pst files is out of its reach: it keeps a store in a plain XML file
// that a user can write by hand, and does the real work on that format. The root element is the
// store and its root folder; folders nest; messages keep all that their element holds:
//   <Store DisplayName="Mail">
//     <Folder DisplayName="Inbox" ContainerClass="IPF.Note">
//       <Message Subject="Hello">Body text</Message>
//     </Folder>
//   </Store>
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public enum FileFormatVersion
    {
        Unicode
    }

    public enum StandardIpmFolder
    {
        Appointments,
        Contacts,
        Journal,
        Inbox,
        Notes,
        SentItems,
        Tasks
    }

    public class PersonalStorage : IDisposable
    {
        private readonly XDocument document;
        private readonly string path;
        private readonly bool writable;

        private PersonalStorage(XDocument document, string path, bool writable)
        {
            this.document = document;
            this.path = path;
            this.writable = writable;
            RootFolder = new FolderInfo(document.Root);
            Store = new MessageStore(document.Root);
        }

        public FolderInfo RootFolder { get; }

        public MessageStore Store { get; }

        public static PersonalStorage FromFile(string path)
        {
            return FromFile(path, false);
        }

        public static PersonalStorage FromFile(string path, bool writable)
        {
            return new PersonalStorage(XDocument.Load(path), path, writable);
        }

        /// <summary>
        /// The version argument is ignored and nothing is written until Dispose, unlike
        /// Aspose.Email, where Create makes the .pst file on disk at once.
        /// </summary>
        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            return new PersonalStorage(new XDocument(new XElement("Store")), path, true);
        }

        public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folderType)
        {
            FolderInfo existing = RootFolder.EnumerateFolders().FirstOrDefault(f => f.DisplayName == name);
            if (existing != null)
                return existing;
            string containerClass = "IPF.Note";
            if (folderType == StandardIpmFolder.Appointments)
                containerClass = "IPF.Appointment";
            else if (folderType == StandardIpmFolder.Contacts)
                containerClass = "IPF.Contact";
            else if (folderType == StandardIpmFolder.Journal)
                containerClass = "IPF.Journal";
            else if (folderType == StandardIpmFolder.Notes)
                containerClass = "IPF.StickyNote";
            else if (folderType == StandardIpmFolder.Tasks)
                containerClass = "IPF.Task";
            return RootFolder.AddSubFolder(name, containerClass);
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            return new MapiMessage(new XElement(messageInfo.Element));
        }

        /// <summary>Writes the store back to its file when it was opened for writing.</summary>
        public void Dispose()
        {
            // A store opened without writing is never saved, and a writable one reaches its file
            // only here, unlike Aspose.Email, which writes changes to the file as they are made.
            if (writable)
                document.Save(path);
        }
    }

    public class MessageStore
    {
        private readonly XElement element;

        internal MessageStore(XElement element)
        {
            this.element = element;
        }

        public void ChangeDisplayName(string name)
        {
            element.SetAttributeValue("DisplayName", name);
        }
    }

    public class FolderInfo
    {
        private readonly XElement element;

        internal FolderInfo(XElement element)
        {
            this.element = element;
        }

        public string DisplayName => (string)element.Attribute("DisplayName") ?? "";

        public string ContainerClass => (string)element.Attribute("ContainerClass") ?? "";

        public int ContentCount => element.Elements("Message").Count();

        public FolderInfoCollection GetSubFolders()
        {
            return new FolderInfoCollection(EnumerateFolders().ToList());
        }

        public IEnumerable<FolderInfo> EnumerateFolders()
        {
            return element.Elements("Folder").Select(e => new FolderInfo(e));
        }

        public FolderInfo AddSubFolder(string name, string containerClass)
        {
            XElement folder = new XElement("Folder", new XAttribute("DisplayName", name), new XAttribute("ContainerClass", containerClass));
            element.Add(folder);
            return new FolderInfo(folder);
        }

        public IEnumerable<MessageInfo> EnumerateMessages()
        {
            return element.Elements("Message").Select(e => new MessageInfo(e));
        }

        public void AddMessage(MapiMessage message)
        {
            element.Add(new XElement(message.Element));
        }
    }

    public class FolderInfoCollection : ReadOnlyCollection<FolderInfo>
    {
        internal FolderInfoCollection(IList<FolderInfo> folders) : base(folders)
        {
        }
    }

    public class MessageInfo
    {
        internal MessageInfo(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }

        public string Subject => (string)Element.Attribute("Subject") ?? "";
    }
}

namespace Aspose.Email.Mapi
{
    public class MapiMessage
    {
        internal MapiMessage(XElement element)
        {
            Element = element;
        }

        internal XElement Element { get; }
    }
}
