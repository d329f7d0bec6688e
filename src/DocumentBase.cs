namespace MIBERA.Workflow.DocumentBase
{
    using System;
    using System.Collections.Generic;
    using System.Workflow.Activities;

    public enum Category { DOCUMENT }

    /// <summary>
    /// The filled-in form: the value the page posted for each control, and the Status that the
    /// Approve and Reject actions set.
    /// </summary>
    public interface IDocument
    {
        string this[string control] { get; }
        string Status { get; set; }
    }

    public class Document : IDocument
    {
        private readonly IDictionary<string, string> postedValues;

        public Document(IDictionary<string, string> postedValues)
        {
            this.postedValues = postedValues;
        }

        public string this[string control]
        {
            get { return postedValues.TryGetValue(control, out string value) ? value : null; }
        }

        public string Status { get; set; }
    }

    public class DocumentEventArgs : ExternalDataEventArgs
    {
        public DocumentEventArgs(Guid instanceId, IDocument document) : base(instanceId)
        {
            Document = document;
        }

        public IDocument Document { get; private set; }
    }

    public interface IDocumentService
    {
        event EventHandler<DocumentEventArgs> RaiseApproveDocumentWorkflowEvent;
        event EventHandler<DocumentEventArgs> RaiseRejectDocumentWorkflowEvent;
    }

    /// <summary>
    /// The host calls Approve or Reject when a user takes that action on a document; the workflow
    /// waiting for it in that instance goes on.
    /// </summary>
    public class DocumentService : IDocumentService
    {
        public event EventHandler<DocumentEventArgs> RaiseApproveDocumentWorkflowEvent;
        public event EventHandler<DocumentEventArgs> RaiseRejectDocumentWorkflowEvent;

        public void Approve(Guid instanceId, IDocument document)
        {
            RaiseApproveDocumentWorkflowEvent?.Invoke(this, new DocumentEventArgs(instanceId, document));
        }

        public void Reject(Guid instanceId, IDocument document)
        {
            RaiseRejectDocumentWorkflowEvent?.Invoke(this, new DocumentEventArgs(instanceId, document));
        }
    }
}
