/*
 * Starts MyWorkflow through the stub runtime, which runs it on the test's thread until an action
 * activity waits. Each test then raises the wrong or mismatched events and checks that Status is
 * still null, and raises the expected event and checks the Status it sets.
 */
namespace MIBERA.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Workflow.Runtime;
    using MIBERA.Workflow.DocumentBase;
    using Xunit;

    public class DocumentActionTests
    {
        private readonly DocumentService service = new DocumentService();
        private readonly Guid id = Guid.NewGuid();

        private Document Submit(Dictionary<string, string> postedValues)
        {
            var document = new Document(postedValues);
            var runtime = new WorkflowRuntime();
            runtime.AddService(service);
            var arguments = new Dictionary<string, object> { ["WFInstanceID"] = id, ["Initiator"] = "user", ["Document"] = document };
            runtime.CreateWorkflow(typeof(MyWorkflow), arguments, id).Start();
            return document;
        }

        [Fact]
        public void InternalFormWaitsInApproveBranch()
        {
            var document = Submit(new Dictionary<string, string> { ["ctrsuppliertypeValue"] = "Internal" });
            service.Reject(id, document);
            // The handler ignores an event whose instance id differs from its own, so Status stays
            // null after this call and after the Reject.
            service.Approve(Guid.NewGuid(), document);
            Assert.Null(document.Status);
            service.Approve(id, document);
            Assert.Equal("Approved", document.Status);
        }

        [Theory]
        [InlineData("External")]
        [InlineData(null)]
        public void OtherFormWaitsInRejectBranch(string supplierType)
        {
            var posted = new Dictionary<string, string> { ["chkDelete"] = "on" };
            // In the null case the control is left out, so the document's indexer gives null for
            // it.
            if (supplierType != null) posted["ctrsuppliertypeValue"] = supplierType;
            var document = Submit(posted);
            service.Approve(id, document);
            Assert.Null(document.Status);
            service.Reject(id, document);
            Assert.Equal("Rejected", document.Status);
        }
    }
}
