using System;
using System.Collections.Generic;

namespace WK
{
	/// <summary>Base of the framework's exceptions.</summary>
	[Serializable]
	public class WKException : Exception
	{
		public WKException() { }
		public WKException(string message) : base(message) { }
		public WKException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>A failure of a business object (Biz).</summary>
	[Serializable]
	public class WKBizException : WKException
	{
		public WKBizException() { }
		public WKBizException(string message) : base(message) { }
		public WKBizException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>A business rule refused the data.</summary>
	[Serializable]
	public class WKConsistenciaException : WKBizException
	{
		public WKConsistenciaException(string message) : base(message) { }
		public WKConsistenciaException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>One problem found while running a job, with a detail line shown beside it.</summary>
	[Serializable]
	public class OcorrenciaException : WKException
	{
		public OcorrenciaException(string message) : this(message, "", null) { }
		public OcorrenciaException(string message, string detalheMessage) : this(message, detalheMessage, null) { }
		public OcorrenciaException(string message, string detalheMessage, Exception innerException)
			: base(message, innerException)
		{
			DetalheMessage = detalheMessage ?? "";
		}

		public string DetalheMessage { get; set; }
	}

	/// <summary>The problems found by one job.</summary>
	[Serializable]
	public class OcorrenciaCollection : List<OcorrenciaException>
	{
		public OcorrenciaCollection() { }
		public OcorrenciaCollection(IEnumerable<OcorrenciaException> ocorrencias) : base(ocorrencias) { }
	}
}
