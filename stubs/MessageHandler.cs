// Stand-in for the host's message library: a message handler that prints each message it is given
// on one line and keeps the lines for the host to read.
using System;
using System.Collections.Generic;

namespace dSPACE.Common.MessageHandler
{
	public class BaseMessage
	{
		public BaseMessage(string code, string text, bool isError)
		{
			Code = code;
			Text = text;
			IsError = isError;
		}

		public string Code { get; }

		public string Text { get; }

		public bool IsError { get; }
	}
}

namespace dSPACE.Common.MessageHandler.DotNetAdapter
{
	public class MessageHandlerBase
	{
		private string source;

		public int ApplicationId { get; private set; }

		public List<string> Lines { get; } = new List<string>();

		public void InitializeMessageHandler(int applicationId, int flags, string source)
		{
			ApplicationId = applicationId;
			this.source = source;
		}

		public void ShowMessage(BaseMessage message)
		{
			Write("shown", message);
		}

		public void LogMessage(BaseMessage message)
		{
			Write("logged", message);
		}

		private void Write(string how, BaseMessage message)
		{
			string line = source + ": " + how + " " + (message.IsError ? "error" : "info") + " " + message.Code + " " + message.Text;
			Lines.Add(line);
			Console.WriteLine(line);
		}
	}
}
