#:project ../src/Workflow.csproj
// Plays the host's part: posts the page's fields, starts MyWorkflow, then takes the user's action.
// dotnet run example/Example.cs -- CONTROL=VALUE... ACTION
using System;
using System.Collections.Generic;
using System.Linq;
using System.Workflow.Runtime;
using MIBERA;
using MIBERA.Workflow.DocumentBase;

var document = new Document(args[..^1].Select(field => field.Split('=', 2)).ToDictionary(field => field[0], field => field[1]));
var service = new DocumentService();
var runtime = new WorkflowRuntime();
runtime.AddService(service);
var id = Guid.NewGuid();
var arguments = new Dictionary<string, object> { ["WFInstanceID"] = id, ["Initiator"] = Environment.UserName, ["Document"] = document };
runtime.CreateWorkflow(typeof(MyWorkflow), arguments, id).Start();
if (args[^1] == "Approve") service.Approve(id, document);
if (args[^1] == "Reject") service.Reject(id, document);
Console.WriteLine(document.Status ?? "Pending");
