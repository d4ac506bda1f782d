using System;
using System.Net;
using System.Threading.Tasks;
using RestSharp;
using Shared.Connect.Http.Core;
using Shared.Connect.Model;
using Shared.Core.Dialog;
using Shared.Core.Resources;
using Shared.Core.Widget;
using Xamarin.Essentials;

namespace Shared.Connect.Controller.Core
{
    public class HttpDownloadAction: HttpJsonAction<HttpDownloadRequest, HttpDownloadResponse>
    {
        public HttpDownloadAction(string url = null)
        {
            SetUrl(url);
            HttpParams.IsCrypt = false;
            HttpParams.RequestUri = string.Empty;
        }
        
        protected override string GetMethodName()
        {
            return string.Empty;
        }

        protected override async Task RequestObject(Action<HttpDownloadResponse, HttpJsonAction<HttpDownloadRequest, HttpDownloadResponse>> completedAction = null)
        {
            HttpResponse<HttpDownloadResponse> response;
            
            StartAction?.Invoke();

            if (_isWaiting)
            {
                if (!string.IsNullOrWhiteSpace(_waitingMessage))
                {
                    await WaitDialog.Show(_waitingMessage);	
                }
                else
                {
                    await WaitCircle.Show();
                }
            }

            try
            {
                response = await Download();

                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }

                if (response == null)
                {
                    if (NoResultAction != null)
                    {
                        ProcessNoResultAction(new HttpResponse<HttpDownloadResponse>
                        {
                            ErrorCode = ErrorCode.NoResult,
                            Message = Strings.NoResult
                        });
                    }
                    else
                    {
                        ProcessErrorAction(ErrorCode.NullableResult, new HttpResponse<HttpDownloadResponse>
                        {
                            ErrorCode = ErrorCode.NullableResult,
                            Message = Strings.SNotServerInfo
                        });
                    }

                    return;
                }
                
                if (IsFail != null && IsFail(response))
                {
                    ProcessErrorAction(ErrorCode.InvalidData, response);
                    return;
                }

                if (NoResultAction != null && _isNoResult != null && _isNoResult(response))
                {
                    ProcessNoResultAction(response);
                    return;
                }

                if (response.ErrorCode != ErrorCode.NoError)
                {
                    ProcessErrorAction(response.ErrorCode, response);
                    return;
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    completedAction?.Invoke(response.Data, this);
                    FinishAction?.Invoke();	
                });
            }
            catch (HttpStatusException e)
            {
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
                    
                var isNotfound = e.StatusCode == HttpStatusCode.NotFound;
                    
                ProcessErrorAction(ErrorCode.Exception, new HttpResponse<HttpDownloadResponse>
                {
                    ErrorCode = isNotfound ? ErrorCode.HttpResourceNotFound : ErrorCode.NotRecognized,
                    Message = isNotfound  ? Strings.ApiNotFound : Strings.SNotServerInfo
                });
            }
            catch (Exception e)
            {
#if DEBUG
                    ShowToast(e.Message);
#endif
                if (_isWaiting)
                {
                    await LfPopupPage.DismissAsync();
                }
				
                ProcessErrorAction(ErrorCode.Exception, new HttpResponse<HttpDownloadResponse>
                {
                    ErrorCode = ErrorCode.Exception,
                    Message = Strings.SNotServerInfo
                });
            }
        }

        public async Task<HttpResponse<HttpDownloadResponse>> Download()
        {
            var retry = HttpParams.Retry;
            while (retry > 0)
            {
                var apiLogModel = new ApiLogModel();
                if (!HttpParams.IsMultiRequest)
                {
                    apiLogModel.Url = HttpParams.Url;
                    apiLogModel.Key = HttpParams.RequestUri;

                    NetStore.AddApiLog(apiLogModel);
                }

                try
                {
                    var client = new RestClient(HttpParams.Url)
                    {
                        Timeout = HttpParams.Timeout
                    };

                    if (!HttpParams.IsMultiRequest)
                    {
                        Log("API-Request", $"{client.BaseUrl}", null);
                    }

                    var request = new RestRequest(Method.GET);
                    
                    request.AddHeader("Accept", "*/*");
                    
                    var response = await Task.Run(() => client.DownloadData(request, true));

                    if (!HttpParams.IsMultiRequest)
                    {
                        apiLogModel.ResponseJson = response.Length.ToString();
                
                        Log("TAG-API", HttpParams.RequestUri + " Response = " + apiLogModel.ResponseJson, null);
                    }

                    return new HttpResponse<HttpDownloadResponse>
                    {
                        ErrorCode = ErrorCode.NoError,
                        Data = new HttpDownloadResponse
                        {
                            Stream = response
                        }
                    };
                }
                catch (HttpStatusException e)
                {
                    if (!HttpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = e.Message;
                        
                        Log("API-Response", $"Exception: {e.Message}", null);
                    }

                    throw;
                }
                catch (Exception e)
                {
                    if (!HttpParams.IsMultiRequest)
                    {
                        apiLogModel.RequestJson = e.Message;
                        
                        Log("API-Response", $"RestSharp Exception: {e.Message}", null);
                    }

                    if (--retry == 0)
                    {
                        throw new TimeoutException(e.Message);
                    }
                }
            }
            
            if (!HttpParams.IsMultiRequest)
            {
                Log("API-Response RestSharp Exception", "Request nhiều lần không có giá trị", null);
            }
            
            throw new TimeoutException("Request nhiều lần không có giá trị");
        }
    }
    
    public class HttpDownloadRequest
    {

    }
    
    public class HttpDownloadResponse
    {
        public byte[] Stream { get; set; }
    }
}
