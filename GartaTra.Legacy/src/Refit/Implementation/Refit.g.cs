#nullable disable

namespace Refit.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;
    using System.Threading.Tasks;

    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    static internal class Generated
    {
        [global::System.Runtime.CompilerServices.ModuleInitializer]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(global::Refit.Implementation.Generated))]
        public static void Initialize() {}

        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIJourneyApi : global::GartaTra.Legacy.Services.Contracts.IJourneyApi
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.NextRequest) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.CreateJourney) };
            static readonly System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.Originacion.CreateJumpJourneyRequest) };
            static readonly System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.NextRequest) };
            static readonly System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.CreateJourney) };
            static readonly System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.Originacion.CreateJumpJourneyRequest) };
            static readonly System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIJourneyApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> JornadaNext(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.NextRequest jornadaRequest)
            {
                var ______arguments = new object[] { headers, jornadaRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("JornadaNext", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> CreateJourney(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.CreateJourney jornadaRequest)
            {
                var ______arguments = new object[] { headers, jornadaRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateJourney", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> JornadaJump(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.Originacion.CreateJumpJourneyRequest jornadaRequest)
            {
                var ______arguments = new object[] { headers, jornadaRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("JornadaJump", ______typeParameters1 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> CloseSession(global::System.Collections.Generic.IDictionary<string, string> headers, string idCliente, string fecha)
            {
                var ______arguments = new object[] { headers, idCliente, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CloseSession", ______typeParameters2 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IJourneyApi.JornadaNext(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.NextRequest jornadaRequest)
            {
                var ______arguments = new object[] { headers, jornadaRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("JornadaNext", ______typeParameters3 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IJourneyApi.CreateJourney(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.CreateJourney jornadaRequest)
            {
                var ______arguments = new object[] { headers, jornadaRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateJourney", ______typeParameters4 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IJourneyApi.JornadaJump(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.Originacion.CreateJumpJourneyRequest jornadaRequest)
            {
                var ______arguments = new object[] { headers, jornadaRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("JornadaJump", ______typeParameters5 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IJourneyApi.CloseSession(global::System.Collections.Generic.IDictionary<string, string> headers, string idCliente, string fecha)
            {
                var ______arguments = new object[] { headers, idCliente, fecha };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CloseSession", ______typeParameters6 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIMsConsultaPagos : global::GartaTra.Legacy.Services.Contracts.IMsConsultaPagos
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIMsConsultaPagos(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ConsultaPago(global::System.Collections.Generic.IDictionary<string, string> headers, string NoOperacion, string Proveedor)
            {
                var ______arguments = new object[] { headers, NoOperacion, Proveedor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ConsultaPago", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IMsConsultaPagos.ConsultaPago(global::System.Collections.Generic.IDictionary<string, string> headers, string NoOperacion, string Proveedor)
            {
                var ______arguments = new object[] { headers, NoOperacion, Proveedor };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ConsultaPago", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIMsOfertas : global::GartaTra.Legacy.Services.Contracts.IMsOfertas
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.SolicitudCertificado) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.SolicitudCertificado) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIMsOfertas(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GenerarCertificadoNoExhibicion(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.SolicitudCertificado request)
            {
                var ______arguments = new object[] { headers, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerarCertificadoNoExhibicion", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IMsOfertas.GenerarCertificadoNoExhibicion(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.SolicitudCertificado request)
            {
                var ______arguments = new object[] { headers, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerarCertificadoNoExhibicion", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIEltenorApi : global::GartaTra.Legacy.Services.Contracts.IEltenorApi
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.BoletasRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.ExecutePaymentTransactionRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.FinalizePaymentTransactionRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GetTransactionReceiptRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Models.Oxxo.ReferenciaOxxoRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Models.Oxxo.PdfOxxoRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters7 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters8 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters9 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters10 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters11 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters12 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters13 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters14 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters15 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest) };
            static readonly System.Type[] ______typeParameters16 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest) };
            static readonly System.Type[] ______typeParameters17 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest) };
            static readonly System.Type[] ______typeParameters18 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.KilatajeRequest) };
            static readonly System.Type[] ______typeParameters19 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters20 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters21 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters22 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.KilometrajeRequest) };
            static readonly System.Type[] ______typeParameters23 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.AvaluoRequest) };
            static readonly System.Type[] ______typeParameters24 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.AvaluoRequest) };
            static readonly System.Type[] ______typeParameters25 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.BoletasRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters26 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.ExecutePaymentTransactionRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters27 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.FinalizePaymentTransactionRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters28 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GetTransactionReceiptRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters29 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Models.Oxxo.ReferenciaOxxoRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters30 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Models.Oxxo.PdfOxxoRequest), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters31 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters32 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters33 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters34 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters35 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters36 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters37 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters38 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters39 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters40 = new global::System.Type[] { typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters41 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest) };
            static readonly System.Type[] ______typeParameters42 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest) };
            static readonly System.Type[] ______typeParameters43 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest) };
            static readonly System.Type[] ______typeParameters44 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.KilatajeRequest) };
            static readonly System.Type[] ______typeParameters45 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters46 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters47 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters48 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.KilometrajeRequest) };
            static readonly System.Type[] ______typeParameters49 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.AvaluoRequest) };
            static readonly System.Type[] ______typeParameters50 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.AvaluoRequest) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIEltenorApi(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetBalance(global::GartaTra.Legacy.Services.Models.BoletasRequest balanceRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { balanceRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBalance", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecutePaymentTransactionAsync(global::GartaTra.Legacy.Services.Models.ExecutePaymentTransactionRequest paymentTransactionRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { paymentTransactionRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ExecutePaymentTransactionAsync", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> FinalizePaymentTransactionAsync(global::GartaTra.Legacy.Services.Models.FinalizePaymentTransactionRequest finalizePaymentTransaction, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { finalizePaymentTransaction, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FinalizePaymentTransactionAsync", ______typeParameters1 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetTransactionReceiptAsync(global::GartaTra.Legacy.Services.Models.GetTransactionReceiptRequest transactionReceiptRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { transactionReceiptRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTransactionReceiptAsync", ______typeParameters2 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GenerarReferenciaOxxo(global::GartaTra.Legacy.Models.Oxxo.ReferenciaOxxoRequest request, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { request, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerarReferenciaOxxo", ______typeParameters3 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GenerarPdfReferenciaOxxo(global::GartaTra.Legacy.Models.Oxxo.PdfOxxoRequest request, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { request, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerarPdfReferenciaOxxo", ______typeParameters4 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> PasswordRecoveryStep1(global::System.Collections.Generic.Dictionary<string, object> passwordRecoveryRequest)
            {
                var ______arguments = new object[] { passwordRecoveryRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PasswordRecoveryStep1", ______typeParameters5 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> PasswordRecoveryStep2(global::System.Collections.Generic.Dictionary<string, object> passwordRecoveryRequest)
            {
                var ______arguments = new object[] { passwordRecoveryRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PasswordRecoveryStep2", ______typeParameters6 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ValidateTokenAsync(global::System.Collections.Generic.Dictionary<string, object> validateTokenRequest)
            {
                var ______arguments = new object[] { validateTokenRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ValidateTokenAsync", ______typeParameters7 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GenerateCode(global::System.Collections.Generic.Dictionary<string, object> request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerateCode", ______typeParameters8 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> SendSMS(global::System.Collections.Generic.Dictionary<string, object> request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SendSMS", ______typeParameters9 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetUserData(global::System.Collections.Generic.Dictionary<string, object> userInfoRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { userInfoRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUserData", ______typeParameters10 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogRelojMarca(string marca)
            {
                var ______arguments = new object[] { marca };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogRelojMarca", ______typeParameters11 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogoRelojModelo(string marca)
            {
                var ______arguments = new object[] { marca };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogoRelojModelo", ______typeParameters12 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogReloj(string Marca, string ModeloLinea)
            {
                var ______arguments = new object[] { Marca, ModeloLinea };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogReloj", ______typeParameters13 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogRelojFotografia(global::System.Collections.Generic.Dictionary<string, object> request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogRelojFotografia", ______typeParameters14 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogKilates(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogKilates", ______typeParameters15 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogMonedasRangos(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogMonedasRangos", ______typeParameters16 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogMonedasTipos(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogMonedasTipos", ______typeParameters17 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCatalogHechura(global::GartaTra.Legacy.Services.Models.KilatajeRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogHechura", ______typeParameters18 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAutoMarca()
            {
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoMarca", global::System.Array.Empty<global::System.Type>() );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAutoSubMarca(string parentId)
            {
                var ______arguments = new object[] { parentId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoSubMarca", ______typeParameters19 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAutoModelo(string parentId)
            {
                var ______arguments = new object[] { parentId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoModelo", ______typeParameters20 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAutoVersion(string parentId)
            {
                var ______arguments = new object[] { parentId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoVersion", ______typeParameters21 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAutoKilometraje(global::GartaTra.Legacy.Services.Models.KilometrajeRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoKilometraje", ______typeParameters22 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAvaluos(global::GartaTra.Legacy.Services.Models.AvaluoRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAvaluos", ______typeParameters23 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetOfertas(global::GartaTra.Legacy.Services.Models.AvaluoRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetOfertas", ______typeParameters24 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetBalance(global::GartaTra.Legacy.Services.Models.BoletasRequest balanceRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { balanceRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetBalance", ______typeParameters25 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.ExecutePaymentTransactionAsync(global::GartaTra.Legacy.Services.Models.ExecutePaymentTransactionRequest paymentTransactionRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { paymentTransactionRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ExecutePaymentTransactionAsync", ______typeParameters26 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.FinalizePaymentTransactionAsync(global::GartaTra.Legacy.Services.Models.FinalizePaymentTransactionRequest finalizePaymentTransaction, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { finalizePaymentTransaction, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("FinalizePaymentTransactionAsync", ______typeParameters27 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetTransactionReceiptAsync(global::GartaTra.Legacy.Services.Models.GetTransactionReceiptRequest transactionReceiptRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { transactionReceiptRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTransactionReceiptAsync", ______typeParameters28 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GenerarReferenciaOxxo(global::GartaTra.Legacy.Models.Oxxo.ReferenciaOxxoRequest request, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { request, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerarReferenciaOxxo", ______typeParameters29 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GenerarPdfReferenciaOxxo(global::GartaTra.Legacy.Models.Oxxo.PdfOxxoRequest request, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { request, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerarPdfReferenciaOxxo", ______typeParameters30 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.PasswordRecoveryStep1(global::System.Collections.Generic.Dictionary<string, object> passwordRecoveryRequest)
            {
                var ______arguments = new object[] { passwordRecoveryRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PasswordRecoveryStep1", ______typeParameters31 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.PasswordRecoveryStep2(global::System.Collections.Generic.Dictionary<string, object> passwordRecoveryRequest)
            {
                var ______arguments = new object[] { passwordRecoveryRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PasswordRecoveryStep2", ______typeParameters32 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.ValidateTokenAsync(global::System.Collections.Generic.Dictionary<string, object> validateTokenRequest)
            {
                var ______arguments = new object[] { validateTokenRequest };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ValidateTokenAsync", ______typeParameters33 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GenerateCode(global::System.Collections.Generic.Dictionary<string, object> request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerateCode", ______typeParameters34 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.SendSMS(global::System.Collections.Generic.Dictionary<string, object> request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SendSMS", ______typeParameters35 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetUserData(global::System.Collections.Generic.Dictionary<string, object> userInfoRequest, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { userInfoRequest, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUserData", ______typeParameters36 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogRelojMarca(string marca)
            {
                var ______arguments = new object[] { marca };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogRelojMarca", ______typeParameters37 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogoRelojModelo(string marca)
            {
                var ______arguments = new object[] { marca };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogoRelojModelo", ______typeParameters38 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogReloj(string Marca, string ModeloLinea)
            {
                var ______arguments = new object[] { Marca, ModeloLinea };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogReloj", ______typeParameters39 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogRelojFotografia(global::System.Collections.Generic.Dictionary<string, object> request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogRelojFotografia", ______typeParameters40 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogKilates(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogKilates", ______typeParameters41 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogMonedasRangos(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogMonedasRangos", ______typeParameters42 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogMonedasTipos(global::GartaTra.Legacy.Services.Models.GenericCatalogRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogMonedasTipos", ______typeParameters43 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetCatalogHechura(global::GartaTra.Legacy.Services.Models.KilatajeRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCatalogHechura", ______typeParameters44 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetAutoMarca()
            {
                var ______arguments = new object[] {  };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoMarca", global::System.Array.Empty<global::System.Type>() );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetAutoSubMarca(string parentId)
            {
                var ______arguments = new object[] { parentId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoSubMarca", ______typeParameters45 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetAutoModelo(string parentId)
            {
                var ______arguments = new object[] { parentId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoModelo", ______typeParameters46 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetAutoVersion(string parentId)
            {
                var ______arguments = new object[] { parentId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoVersion", ______typeParameters47 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetAutoKilometraje(global::GartaTra.Legacy.Services.Models.KilometrajeRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAutoKilometraje", ______typeParameters48 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetAvaluos(global::GartaTra.Legacy.Services.Models.AvaluoRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAvaluos", ______typeParameters49 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApi.GetOfertas(global::GartaTra.Legacy.Services.Models.AvaluoRequest request)
            {
                var ______arguments = new object[] { request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetOfertas", ______typeParameters50 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIEltenorApiCatalogos : global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters7 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters8 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters9 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters10 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters11 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters12 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters13 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters14 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters15 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters16 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters17 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters18 = new global::System.Type[] { typeof(string), typeof(string), typeof(int) };
            static readonly System.Type[] ______typeParameters19 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters20 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters21 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters22 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters23 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters24 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters25 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters26 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters27 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters28 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters29 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters30 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters31 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters32 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters33 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters34 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters35 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            static readonly System.Type[] ______typeParameters36 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters37 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters38 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters39 = new global::System.Type[] { typeof(string), typeof(string), typeof(int) };
            static readonly System.Type[] ______typeParameters40 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(string) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIEltenorApiCatalogos(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPantallaMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaMarca", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPantallaModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaModelo", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPantallaTamano(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaTamano", ______typeParameters1 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPantallaCaracteristica(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaCaracteristica", ______typeParameters2 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPhoneMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPhoneMarca", ______typeParameters3 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPhoneModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPhoneModelo", ______typeParameters4 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetPhoneCapacidad(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPhoneCapacidad", ______typeParameters5 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetGameMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGameMarca", ______typeParameters6 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetGameModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGameModelo", ______typeParameters7 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetGameVersion(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGameVersion", ______typeParameters8 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetLaptopMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopMarca", ______typeParameters9 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetLaptopModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopModelo", ______typeParameters10 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetLaptopProc(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopProc", ______typeParameters11 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetLaptopMemory(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopMemory", ______typeParameters12 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetLaptopRam(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopRam", ______typeParameters13 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetTabletMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletMarca", ______typeParameters14 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetTabletModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletModelo", ______typeParameters15 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetTabletTamano(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletTamano", ______typeParameters16 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetTabletMemoria(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletMemoria", ______typeParameters17 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> BuscarSucursalesPorCodigoPostal(string codigoPostal, string articulo, int limite)
            {
                var ______arguments = new object[] { codigoPostal, articulo, limite };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("BuscarSucursalesPorCodigoPostal", ______typeParameters18 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetSubRamos(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetSubRamos", ______typeParameters19 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPantallaMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaMarca", ______typeParameters20 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPantallaModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaModelo", ______typeParameters21 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPantallaTamano(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaTamano", ______typeParameters22 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPantallaCaracteristica(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPantallaCaracteristica", ______typeParameters23 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPhoneMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPhoneMarca", ______typeParameters24 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPhoneModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPhoneModelo", ______typeParameters25 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetPhoneCapacidad(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPhoneCapacidad", ______typeParameters26 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetGameMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGameMarca", ______typeParameters27 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetGameModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGameModelo", ______typeParameters28 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetGameVersion(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetGameVersion", ______typeParameters29 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetLaptopMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopMarca", ______typeParameters30 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetLaptopModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopModelo", ______typeParameters31 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetLaptopProc(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopProc", ______typeParameters32 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetLaptopMemory(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopMemory", ______typeParameters33 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetLaptopRam(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetLaptopRam", ______typeParameters34 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetTabletMarca(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletMarca", ______typeParameters35 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetTabletModelo(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletModelo", ______typeParameters36 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetTabletTamano(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletTamano", ______typeParameters37 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetTabletMemoria(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog, string catalogParent)
            {
                var ______arguments = new object[] { headers, catalog, catalogParent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetTabletMemoria", ______typeParameters38 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.BuscarSucursalesPorCodigoPostal(string codigoPostal, string articulo, int limite)
            {
                var ______arguments = new object[] { codigoPostal, articulo, limite };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("BuscarSucursalesPorCodigoPostal", ______typeParameters39 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiCatalogos.GetSubRamos(global::System.Collections.Generic.IDictionary<string, string> headers, string catalog)
            {
                var ______arguments = new object[] { headers, catalog };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetSubRamos", ______typeParameters40 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIEltenorApiComunicacion : global::GartaTra.Legacy.Services.Contracts.IEltenorApiComunicacion
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.Originacion.ElectronicsSimulatorEmail) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::GartaTra.Legacy.Services.Models.Originacion.ElectronicsSimulatorEmail) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIEltenorApiComunicacion(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> SendEmail(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.Originacion.ElectronicsSimulatorEmail request)
            {
                var ______arguments = new object[] { headers, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SendEmail", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiComunicacion.SendEmail(global::System.Collections.Generic.IDictionary<string, string> headers, global::GartaTra.Legacy.Services.Models.Originacion.ElectronicsSimulatorEmail request)
            {
                var ______arguments = new object[] { headers, request };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SendEmail", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIEltenorApiV2 : global::GartaTra.Legacy.Services.Contracts.IEltenorApiV2
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Collections.Generic.IDictionary<string, string>), typeof(global::System.Collections.Generic.Dictionary<string, object>) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIEltenorApiV2(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> TokenRegistration(global::System.Collections.Generic.IDictionary<string, string> headers, global::System.Collections.Generic.Dictionary<string, object> registerRequestTokent)
            {
                var ______arguments = new object[] { headers, registerRequestTokent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("TokenRegistration", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IEltenorApiV2.TokenRegistration(global::System.Collections.Generic.IDictionary<string, string> headers, global::System.Collections.Generic.Dictionary<string, object> registerRequestTokent)
            {
                var ______arguments = new object[] { headers, registerRequestTokent };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("TokenRegistration", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesContractsIOauthV2 : global::GartaTra.Legacy.Services.Contracts.IOauthV2
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.TokenRequestV2), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Services.Models.TokenRequestV2), typeof(global::System.Collections.Generic.IDictionary<string, string>) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesContractsIOauthV2(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetAppTokenV1(global::GartaTra.Legacy.Services.Models.TokenRequestV2 requestToken, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { requestToken, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAppTokenV1", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.Contracts.IOauthV2.GetAppTokenV1(global::GartaTra.Legacy.Services.Models.TokenRequestV2 requestToken, global::System.Collections.Generic.IDictionary<string, string> headers)
            {
                var ______arguments = new object[] { requestToken, headers };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetAppTokenV1", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesGartaTraFase2IGartaTraFase2ApiRequestDefinitions : global::GartaTra.Legacy.Services.GartaTraFase2.IGartaTraFase2ApiRequestDefinitions
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Models.GartaTraFase2.CardDetailGartaTraFase2) };
            static readonly System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(string) };
            static readonly System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::GartaTra.Legacy.Models.GartaTraFase2.CardDetailGartaTraFase2) };
            static readonly System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(string) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesGartaTraFase2IGartaTraFase2ApiRequestDefinitions(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCards(string id)
            {
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCards", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> CreateCard(global::GartaTra.Legacy.Models.GartaTraFase2.CardDetailGartaTraFase2 card)
            {
                var ______arguments = new object[] { card };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateCard", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> DeleteCard(string id)
            {
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteCard", ______typeParameters1 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.GartaTraFase2.IGartaTraFase2ApiRequestDefinitions.GetCards(string id)
            {
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCards", ______typeParameters2 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.GartaTraFase2.IGartaTraFase2ApiRequestDefinitions.CreateCard(global::GartaTra.Legacy.Models.GartaTraFase2.CardDetailGartaTraFase2 card)
            {
                var ______arguments = new object[] { card };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateCard", ______typeParameters3 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.GartaTraFase2.IGartaTraFase2ApiRequestDefinitions.DeleteCard(string id)
            {
                var ______arguments = new object[] { id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteCard", ______typeParameters4 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::GartaTra.LegacyRefitInternalGenerated.Preserve]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        class GartaTraLegacyServicesOpenPayIOpenPayApiRequestDefinitions : global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions
        {
            static readonly System.Type[] ______typeParameters = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.CustomerOpenPay) };
            static readonly System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(string), typeof(string), typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.CardOpenPayUpdate) };
            static readonly System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(string), typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.RequestAddCardOpenPay) };
            static readonly System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.RequestTokenizeCardOpenPay) };
            static readonly System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(string), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters7 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters8 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters9 = new global::System.Type[] { typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.CustomerOpenPay) };
            static readonly System.Type[] ______typeParameters10 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters11 = new global::System.Type[] { typeof(string), typeof(string), typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.CardOpenPayUpdate) };
            static readonly System.Type[] ______typeParameters12 = new global::System.Type[] { typeof(string), typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.RequestAddCardOpenPay) };
            static readonly System.Type[] ______typeParameters13 = new global::System.Type[] { typeof(string), typeof(global::GartaTra.Legacy.Services.Models.OpenPay.RequestTokenizeCardOpenPay) };
            static readonly System.Type[] ______typeParameters14 = new global::System.Type[] { typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters15 = new global::System.Type[] { typeof(string), typeof(string), typeof(string) };
            static readonly System.Type[] ______typeParameters16 = new global::System.Type[] { typeof(string), typeof(string) };
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            /// <inheritdoc />
            public GartaTraLegacyServicesOpenPayIOpenPayApiRequestDefinitions(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCustomer(string merchant, string id)
            {
                var ______arguments = new object[] { merchant, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCustomer", ______typeParameters );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> CreateCustomer(string merchant, global::GartaTra.Legacy.Services.Models.OpenPay.CustomerOpenPay body)
            {
                var ______arguments = new object[] { merchant, body };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateCustomer", ______typeParameters0 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetCustomerCards(string merchant, string id)
            {
                var ______arguments = new object[] { merchant, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCustomerCards", ______typeParameters1 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> UpdateCard(string merchant, string id, string cardId, global::GartaTra.Legacy.Services.Models.OpenPay.CardOpenPayUpdate card)
            {
                var ______arguments = new object[] { merchant, id, cardId, card };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateCard", ______typeParameters2 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> CreateCard(string merchant, string id, global::GartaTra.Legacy.Services.Models.OpenPay.RequestAddCardOpenPay body)
            {
                var ______arguments = new object[] { merchant, id, body };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateCard", ______typeParameters3 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> TokenizeCard(string merchant, global::GartaTra.Legacy.Services.Models.OpenPay.RequestTokenizeCardOpenPay body)
            {
                var ______arguments = new object[] { merchant, body };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("TokenizeCard", ______typeParameters4 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> DeleteCustomer(string merchant, string id)
            {
                var ______arguments = new object[] { merchant, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteCustomer", ______typeParameters5 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> DeleteCard(string merchant, string id, string cardId)
            {
                var ______arguments = new object[] { merchant, id, cardId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteCard", ______typeParameters6 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> GetChargeById(string merchant, string transactionId)
            {
                var ______arguments = new object[] { merchant, transactionId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetChargeById", ______typeParameters7 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.GetCustomer(string merchant, string id)
            {
                var ______arguments = new object[] { merchant, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCustomer", ______typeParameters8 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.CreateCustomer(string merchant, global::GartaTra.Legacy.Services.Models.OpenPay.CustomerOpenPay body)
            {
                var ______arguments = new object[] { merchant, body };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateCustomer", ______typeParameters9 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.GetCustomerCards(string merchant, string id)
            {
                var ______arguments = new object[] { merchant, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetCustomerCards", ______typeParameters10 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.UpdateCard(string merchant, string id, string cardId, global::GartaTra.Legacy.Services.Models.OpenPay.CardOpenPayUpdate card)
            {
                var ______arguments = new object[] { merchant, id, cardId, card };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateCard", ______typeParameters11 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.CreateCard(string merchant, string id, global::GartaTra.Legacy.Services.Models.OpenPay.RequestAddCardOpenPay body)
            {
                var ______arguments = new object[] { merchant, id, body };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateCard", ______typeParameters12 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.TokenizeCard(string merchant, global::GartaTra.Legacy.Services.Models.OpenPay.RequestTokenizeCardOpenPay body)
            {
                var ______arguments = new object[] { merchant, body };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("TokenizeCard", ______typeParameters13 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.DeleteCustomer(string merchant, string id)
            {
                var ______arguments = new object[] { merchant, id };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteCustomer", ______typeParameters14 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.DeleteCard(string merchant, string id, string cardId)
            {
                var ______arguments = new object[] { merchant, id, cardId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteCard", ______typeParameters15 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> global::GartaTra.Legacy.Services.OpenPay.IOpenPayApiRequestDefinitions.GetChargeById(string merchant, string transactionId)
            {
                var ______arguments = new object[] { merchant, transactionId };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetChargeById", ______typeParameters16 );
                try
                {
                    return await ((global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage>)______func(Client, ______arguments)).ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }
        }
    }
}
#pragma warning restore
#nullable restore
