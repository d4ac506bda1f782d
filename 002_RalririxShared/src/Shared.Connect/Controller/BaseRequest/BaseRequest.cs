/*
 * Defines layered request base types, each adding JSON fields. CompanyRequest has a company ID,
 * AppRequest adds user name and password, and CrudRequest adds a record ID and an
 * ActionCommandType. HttpStatusException carries an HTTP status code, with an optional message.
 */
using Newtonsoft.Json;
using Shared.Connect.Http;
using System;
using System.Net;

namespace Shared.Connect.Controller.BaseRequest
{
	public class CompanyRequest
	{
		[JsonProperty("CompanyId")]
		public int CompanyId { get; set; }
	}
	public class AppRequest:CompanyRequest
	{
		[JsonProperty("UserName")]
		public string UserName { get; set; }
		[JsonProperty("Password")]
		public string Password { get; set; }
	}
	public class CrudRequest:AppRequest
	{
		[JsonProperty("Id")]
		public string Id { get; set; }
		[JsonProperty("ActionCommandType")]
		public ActionCommandType ActionCommandType { get; set; }
	}

	public class HttpStatusException : Exception
	{
		public HttpStatusException(HttpStatusCode statusCode)
		{
			StatusCode = statusCode;
		}

		public HttpStatusException(HttpStatusCode statusCode, string message) : base(message)
		{
			StatusCode = statusCode;
		}
		public HttpStatusCode StatusCode { get; set; }
	}
}
