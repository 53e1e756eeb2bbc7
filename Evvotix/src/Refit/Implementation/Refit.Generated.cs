/*
 * Connects each Evvotix RefitAPI interface to Refit's IRequestBuilder. Every nested class stores
 * one HttpClient and one builder. Every method, whether called on the class or through its
 * interface, boxes its parameters into an object array and asks the builder for a request delegate
 * keyed by a method-name string and a Type array. It then invokes that delegate with the stored
 * client and casts the returned object to Task<HttpResponseMessage>. No method here reads a
 * response, retries, or handles errors; that belongs to the delegate and to whoever awaits the
 * task. Each interface method appears twice with identical bodies, a public copy and an explicit
 * interface copy, so the two must always be edited together.
 */
#pragma warning disable
namespace Refit.Implementation
{
    using global::System;
    using global::System.Net.Http;
    using global::System.Threading.Tasks;

    /// <summary>
    /// These attributes keep the types out of code coverage figures, mark them as non-user code so
    /// the debugger steps over them by default, and hide them from editor completion lists; every
    /// nested class repeats the same set. The outer class is static and only groups the
    /// implementations. Each nested class has no access modifier and so is private to it, which
    /// means code outside cannot name these classes and works with them through their interfaces.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::DrabeNor.PreserveAttribute()]
    [global::System.Reflection.Obfuscation(Exclude = true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class GeneratedEvvotix
    {
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIAccountSettingApi : global::Evvotix.Services.RefitAPI.IAccountSettingApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// The thirteen account calls below are each present twice, and both copies share this
            /// readonly builder. None of the thirteen takes a CancellationToken, so none of these
            /// requests can be cancelled through its parameters.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Both arguments are stored exactly as given, with no check. A null builder shows up
            /// only as a NullReferenceException when a method first runs. A null client is handed
            /// on to the delegate unchanged.
            /// </summary>
            public EvvotixServicesRefitAPIIAccountSettingApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                // Client is get-only, so once the constructor has run, every request from this
                // instance is handed this same HttpClient, and anything configured on it is shared
                // by all thirteen calls.
                Client = client;
                // Every method reads this field on every call and never replaces it, so one
                // builder serves the lifetime of the instance.
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// Single-argument call. The DTO fills slot 0 of the argument array, and
            /// typeof(LMS_UpdateUserProfile) fills slot 0 of the type list. The name string and
            /// that list together are what the builder matches against the interface declaration,
            /// so renaming the method or changing the DTO type means editing the string and the
            /// type here and in the explicit copy further down.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_UpdateUserProfile(global::Evvotix.DTO.LMS_UpdateUserProfile model)
            {
                // Arguments are positional: index i of this array must line up with index i of the
                // Type array and with the interface's i-th parameter. A null model is stored as a
                // null element and passed on; nothing here rejects it.
                var arguments = new object[] { model };
                // BuildRestResultFuncForMethod returns a Func<HttpClient, object[], object>.
                // Because the method name is a plain string, the compiler cannot catch a mismatch
                // with the interface; it surfaces only when this lookup runs.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile", new Type[] { typeof(global::Evvotix.DTO.LMS_UpdateUserProfile) } );
                // The delegate's object result is cast straight to Task<HttpResponseMessage>. If
                // the delegate produced anything else, this cast would throw InvalidCastException
                // at call time.
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same path as LMS_UpdateUserProfile, but with one string instead of a DTO. The
            /// separate name LMS_UpdateUserProfile2, not the parameter type, is what keeps the two
            /// apart in the lookup.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_UpdateUserProfile2(string UserProfile)
            {
                // A null UserProfile still occupies slot 0. The type list keeps typeof(string)
                // either way, because the list is written from the declared types, not from the
                // runtime values.
                var arguments = new object[] { UserProfile };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile2", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One string and no CancellationToken. Once the request starts, the returned task is
            /// the caller's only handle on it.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetUserProfile(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetUserProfile", new Type[] { typeof(string) } );
                // The task is returned without being awaited. An exception the delegate throws
                // before producing a task escapes from this call directly, while failures during
                // the request surface when the caller awaits the task.
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The form (UserId, OldPassword, NewPassword) is posted url-encoded in the body, so the
            /// passwords stay out of the address.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ChangePassword(global::System.Collections.Generic.Dictionary<string, string> form)
            {
                // The whole form travels as a single argument: one Dictionary<string, string> in
                // slot 0. Sending the fields as separate strings would need a different interface
                // signature and a different type list in both copies.
                var arguments = new object[] { form };
                // The type entry is the exact closed generic Dictionary<string, string>. The
                // explicit copy's signature shows the interface declares that same type, and the
                // two must stay identical for the lookup to succeed.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ChangePassword", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>) } );
                // An empty dictionary is passed on as it is; nothing on this path checks which
                // keys are present.
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The form (UserId, Password, NewEmail, NewMobileNumber) is posted url-encoded in the body.
            /// Nothing in this method requires either new value to be set.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ChangeEmailOrMobileNumber(global::System.Collections.Generic.Dictionary<string, string> form)
            {
                // No copy of the dictionary is made here; the array holds the caller's own
                // instance, so the same object reaches the delegate.
                var arguments = new object[] { form };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ChangeEmailOrMobileNumber", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>) } );
                // The cast and return match every other call in this class; a failed request shows
                // up only when the caller awaits the task.
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Two strings in the order Email, MobileNumber. Both always occupy a slot, even when
            /// one is null, because the array length must equal the two entries in the type list.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ForgetPassword(string Email, string MobileNumber)
            {
                // Swapping these two values would still match the types, since both are string,
                // and would send each value in the other's place. Neither the compiler nor the
                // lookup would notice.
                var arguments = new object[] { Email, MobileNumber };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ForgetPassword", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The form (Email, MobileNumber, VerificationCode, NewPassword) is posted url-encoded in the
            /// body, so the code and the password stay out of the address.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ResetPassword(global::System.Collections.Generic.Dictionary<string, string> form)
            {
                // Same single-dictionary shape as LMS_ChangePassword and
                // LMS_ChangeEmailOrMobileNumber. The three type lists are identical, so only the
                // name strings tell the builder which interface method is meant.
                var arguments = new object[] { form };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ResetPassword", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Links an external id to a user: UserId in slot 0, FacebookId in slot 1, both typed
            /// string. Since the lookup cannot tell them apart by type, their order is the only
            /// guard.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_AddUserFacebook(string UserId, string FacebookId)
            {
                var arguments = new object[] { UserId, FacebookId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddUserFacebook", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Removal needs only UserId, so both arrays hold one element, mirroring the
            /// one-parameter declaration.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_RemoveUserFacebook(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RemoveUserFacebook", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same two-string shape as LMS_AddUserFacebook; only the name string passed to the
            /// builder distinguishes the two.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_AddUserGoogle(string UserId, string GoogleId)
            {
                var arguments = new object[] { UserId, GoogleId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddUserGoogle", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The name string must keep the exact spelling LMS_RemoveUsergoogle that the interface
            /// method carries, because the lookup works from this string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_RemoveUsergoogle(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RemoveUsergoogle", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The parameter name OfficeId plays no part in the lookup; only its position, slot 1,
            /// and its string type matter.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_AddUserMicrosoft(string UserId, string OfficeId)
            {
                var arguments = new object[] { UserId, OfficeId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddUserMicrosoft", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Like the other two removals, a single UserId. The three removal methods differ only
            /// in their name strings.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_RemoveUserMicrosoft(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RemoveUserMicrosoft", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Explicit interface implementation. Callers holding an IAccountSettingApi reference
            /// land here, not on the public method above, so if the two bodies ever diverged,
            /// behavior would depend on the static type of the caller's reference.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_UpdateUserProfile(global::Evvotix.DTO.LMS_UpdateUserProfile model)
            {
                // Same single slot as the public copy; a null model is passed on here as well.
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile", new Type[] { typeof(global::Evvotix.DTO.LMS_UpdateUserProfile) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_UpdateUserProfile2, with the same name and the same single
            /// typeof(string).
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_UpdateUserProfile2(string UserProfile)
            {
                var arguments = new object[] { UserProfile };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile2", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetUserProfile. The same name and signature appear again in
            /// the IUserProfileApi implementation near the end; each class resolves it through its
            /// own builder field, and the two share no fields.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_GetUserProfile(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetUserProfile", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface-facing copy of the posted password change.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_ChangePassword(global::System.Collections.Generic.Dictionary<string, string> form)
            {
                // The argument and type entry here must track the public LMS_ChangePassword
                // exactly. Splitting the form into fields would change both copies and both type
                // lists together.
                var arguments = new object[] { form };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ChangePassword", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface-facing copy of the posted e-mail or mobile change.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_ChangeEmailOrMobileNumber(global::System.Collections.Generic.Dictionary<string, string> form)
            {
                // Same single-dictionary entry as the public method; the form's contents are not
                // examined on this path either.
                var arguments = new object[] { form };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ChangeEmailOrMobileNumber", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Keeps Email before MobileNumber, matching the public copy and its two-entry type
            /// list.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_ForgetPassword(string Email, string MobileNumber)
            {
                var arguments = new object[] { Email, MobileNumber };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ForgetPassword", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface-facing copy of the posted reset.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_ResetPassword(global::System.Collections.Generic.Dictionary<string, string> form)
            {
                // The dictionary reaches the delegate untouched. The only difference from the
                // interface-facing password change is the name string.
                var arguments = new object[] { form };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ResetPassword", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_AddUserFacebook: two strings in the same order, UserId then
            /// FacebookId.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_AddUserFacebook(string UserId, string FacebookId)
            {
                var arguments = new object[] { UserId, FacebookId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddUserFacebook", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_RemoveUserFacebook, with the same one-string type list.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_RemoveUserFacebook(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RemoveUserFacebook", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_AddUserGoogle; GoogleId stays in slot 1.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_AddUserGoogle(string UserId, string GoogleId)
            {
                var arguments = new object[] { UserId, GoogleId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddUserGoogle", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_RemoveUsergoogle, with the name string spelled exactly as in
            /// the public copy.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_RemoveUsergoogle(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RemoveUsergoogle", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_AddUserMicrosoft; OfficeId stays in slot 1.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_AddUserMicrosoft(string UserId, string OfficeId)
            {
                var arguments = new object[] { UserId, OfficeId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddUserMicrosoft", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_RemoveUserMicrosoft, the last of the thirteen account calls.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAccountSettingApi.LMS_RemoveUserMicrosoft(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RemoveUserMicrosoft", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIAppConfigAPI : global::Evvotix.Services.RefitAPI.IAppConfigAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// This class exposes a single configuration call, which needs no arguments.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// As in every class here, the constructor only stores the client and the builder; any
            /// failure from either appears on the first call, not here.
            /// </summary>
            public EvvotixServicesRefitAPIIAppConfigAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// No parameters, so both arrays are empty. The delegate receives an empty object[],
            /// and the lookup matches only the parameterless LMS_GetAppConfig declaration.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetAppConfig()
            {
                // What the delegate receives is an empty array, not null, and a new one is
                // allocated on each call.
                var arguments = new object[] {  };
                // An empty type list describes a parameterless method. If LMS_GetAppConfig ever
                // gains a parameter, both copies of this list must gain the matching entry.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAppConfig", new Type[] {  } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface-facing copy with the same empty arrays. With no token parameter, the
            /// returned task is the caller's only control over the request.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IAppConfigAPI.LMS_GetAppConfig()
            {
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAppConfig", new Type[] {  } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesInterfacesRefitAPIIAuthenticationApi : global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Eight authentication calls live here, each in a public and an explicit form. The
            /// five with a trailing CancellationToken are Login_User, LMS_RegisterUser and the
            /// three verification and resend calls; the three DTO-based posts take only their
            /// model.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the client and the builder unchecked, exactly as the other classes do.
            /// </summary>
            public EvvotixServicesInterfacesRefitAPIIAuthenticationApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// Sends an LMS_LoginUser DTO as the only argument. The type entry names the
            /// Evvotix.DTO.Refit namespace in full; a class with the same simple name in another
            /// namespace would be a different Type and would not match.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> Post_Login_User(global::Evvotix.DTO.Refit.LMS_LoginUser model)
            {
                // A null model is placed in slot 0 without complaint; whatever the delegate does
                // with it is outside this method.
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("Post_Login_User", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_LoginUser) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Four strings, then a token: userId, passwordHash, googleId, facebookId. Every slot
            /// is filled even when its value is null, so the five indices stay aligned with the
            /// five type entries.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> Login_User(string userId, string passwordHash, string googleId, string facebookId, System.Threading.CancellationToken cancellationToken)
            {
                // Refit reads a CancellationToken parameter as the request's cancellation signal
                // rather than as data. It is still boxed into the last slot like any other value,
                // and it must stay aligned with its type entry.
                var arguments = new object[] { userId, passwordHash, googleId, facebookId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("Login_User", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Registration from a single LMS_RegisterUser DTO, without a token, so it cannot be
            /// cancelled through its parameters.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_Post_RegisterUser(global::Evvotix.DTO.Refit.LMS_RegisterUser model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_Post_RegisterUser", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_RegisterUser) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Takes the same LMS_RegisterUser type as LMS_Post_RegisterUser. Their type lists are
            /// identical, so only the name string keeps the two lookups apart.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_Post_RegisterUserWithOffice(global::Evvotix.DTO.Refit.LMS_RegisterUser model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_Post_RegisterUserWithOffice", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_RegisterUser) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The longest signature in this class, at fourteen arguments. Slots 0 to 4 and 7 are
            /// strings; 5, 6 and 8 to 11 are ints; 12 is the bool sendEmail; 13 is the token.
            /// Moving mobileNumber ahead of userRole, for example, would put a string where the
            /// type list declares int unless both arrays and the interface changed together.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_RegisterUser(string fullName, string email, string googleId, string facebookId, string passwordHash, int studingYear, int userRole, string mobileNumber, int country, int governorate, int YOB, int gender, bool sendEmail, System.Threading.CancellationToken cancellationToken)
            {
                // The ints and the bool are boxed as they enter the array. A 0 for country or
                // gender is sent like any other value, because nothing here treats zero as
                // missing.
                var arguments = new object[] { fullName, email, googleId, facebookId, passwordHash, studingYear, userRole, mobileNumber, country, governorate, YOB, gender, sendEmail, cancellationToken };
                // The explicit copy further down shows the interface declares six ints, one bool
                // and one CancellationToken among the strings. Writing typeof(long) or
                // typeof(int?) for any of them would describe a signature the interface does not
                // have.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RegisterUser", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(string), typeof(int), typeof(int), typeof(int), typeof(int), typeof(bool), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// MobileNumber and Code are both strings, so a swapped pair would pass every check
            /// here; the token comes third.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_mobileverification(string MobileNumber, string Code, System.Threading.CancellationToken cancellationToken)
            {
                // Three slots: the two strings in declaration order, then the boxed token.
                var arguments = new object[] { MobileNumber, Code, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_mobileverification", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// UserId plus token, in two-element arrays.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_mobileresendsms(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_mobileresendsms", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same UserId-plus-token shape as LMS_mobileresendsms; only the name string differs.
            /// Making one method from the other by copying means changing just that string, and in
            /// both copies.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ResendEmail(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ResendEmail", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Callers holding an IAuthenticationApi arrive here. It uses the same single DTO and
            /// type entry as the public Post_Login_User.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.Post_Login_User(global::Evvotix.DTO.Refit.LMS_LoginUser model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("Post_Login_User", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_LoginUser) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of Login_User with the same five slots; the token stays last.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.Login_User(string userId, string passwordHash, string googleId, string facebookId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { userId, passwordHash, googleId, facebookId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("Login_User", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_Post_RegisterUser; still no token, so the task is the only
            /// handle.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.LMS_Post_RegisterUser(global::Evvotix.DTO.Refit.LMS_RegisterUser model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_Post_RegisterUser", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_RegisterUser) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the office-registration post. It differs from the previous method
            /// only in its name string.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.LMS_Post_RegisterUserWithOffice(global::Evvotix.DTO.Refit.LMS_RegisterUser model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_Post_RegisterUserWithOffice", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_RegisterUser) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the fourteen-argument registration. Its parameter list is the
            /// interface's own signature and is the reference both type lists must follow.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.LMS_RegisterUser(string fullName, string email, string googleId, string facebookId, string passwordHash, int studingYear, int userRole, string mobileNumber, int country, int governorate, int YOB, int gender, bool sendEmail, System.Threading.CancellationToken cancellationToken)
            {
                // The fourteen values go in the same order as in the public copy; a reorder in one
                // copy alone would send different requests depending on the caller's reference
                // type.
                var arguments = new object[] { fullName, email, googleId, facebookId, passwordHash, studingYear, userRole, mobileNumber, country, governorate, YOB, gender, sendEmail, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_RegisterUser", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(string), typeof(int), typeof(int), typeof(int), typeof(int), typeof(bool), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_mobileverification, with MobileNumber, Code and the token in
            /// that order.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.LMS_mobileverification(string MobileNumber, string Code, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { MobileNumber, Code, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_mobileverification", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_mobileresendsms.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.LMS_mobileresendsms(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_mobileresendsms", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_ResendEmail, the last of the eight authentication calls.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IAuthenticationApi.LMS_ResendEmail(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ResendEmail", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIBaseClassApi : global::Evvotix.Services.RefitAPI.IBaseClassApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class: one request for a user's list of classes, exposed once publicly
            /// and once through IBaseClassApi.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies; the one method below reads them on every call.
            /// </summary>
            public EvvotixServicesRefitAPIIBaseClassApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// userId, then the token. The token may be CancellationToken.None when the caller has
            /// nothing to cancel with; it is still placed in slot 1.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetClassesList(string userId, System.Threading.CancellationToken cancellationToken)
            {
                // The token is a struct, so it is boxed into the object array next to the string.
                var arguments = new object[] { userId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetClassesList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy, with the same two slots and the same two type entries.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IBaseClassApi.LMS_GetClassesList(string userId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { userId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetClassesList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIBaseSubjectApi : global::Evvotix.Services.RefitAPI.IBaseSubjectApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for looking up the subjects available for a grade.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the client and the builder for the one lookup below.
            /// </summary>
            public EvvotixServicesRefitAPIIBaseSubjectApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// Here grade is a string, while other calls in this file carry grades as int. The type
            /// entry follows this declaration, typeof(string), so a caller holding a number must
            /// format it first.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetAvailableSubject(string grade, System.Threading.CancellationToken cancellationToken)
            {
                // The grade string is passed on exactly as given; an empty string still fills slot
                // 0.
                var arguments = new object[] { grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAvailableSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy. A same-named LMS_GetAvailableSubject in the IParentMainApi
            /// implementation takes no token, so its type list has one entry where this one has
            /// two.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IBaseSubjectApi.LMS_GetAvailableSubject(string grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAvailableSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIGameLandApi : global::Evvotix.Services.RefitAPI.IGameLandApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class with a parameterless list request.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIGameLandApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// No parameters, so the delegate receives an empty argument array and the lookup uses
            /// an empty type list.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GameLandList()
            {
                var arguments = new object[] {  };
                // The empty Type array matches only a parameterless LMS_GameLandList; adding a
                // parameter to the interface would need an entry here and in the explicit copy.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GameLandList", new Type[] {  } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy with the same empty arrays; the request cannot be cancelled through
            /// parameters.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IGameLandApi.LMS_GameLandList()
            {
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GameLandList", new Type[] {  } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesInterfacesRefitAPIIHomeApi : global::Evvotix.Services.Interfaces.RefitAPI.IHomeApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class whose one request takes nothing but a CancellationToken.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies, with no validation.
            /// </summary>
            public EvvotixServicesInterfacesRefitAPIIHomeApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// The single parameter is the request's CancellationToken. Its type entry must name that
            /// exact type.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetHomeSectionItems(System.Threading.CancellationToken cancellationToken)
            {
                // The token is the only argument, so the object array holds one boxed
                // CancellationToken at index 0.
                var arguments = new object[] { cancellationToken };
                // typeof(CancellationToken) here must match the interface parameter type.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetHomeSectionItems", new Type[] { typeof(System.Threading.CancellationToken) } );
                // Cancelling the token passed in is the caller's means of stopping this request;
                // the returned task reflects that outcome once awaited.
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface-facing copy. It keeps the same CancellationToken type entry.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IHomeApi.LMS_GetHomeSectionItems(System.Threading.CancellationToken cancellationToken)
            {
                // Same one-slot array as the public copy.
                var arguments = new object[] { cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetHomeSectionItems", new Type[] { typeof(System.Threading.CancellationToken) } );
                // Cast and return match the public copy; both must keep the same name and type
                // list.
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIInvitationAPI : global::Evvotix.Services.RefitAPI.IInvitationAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Two invitation calls, neither taking a token.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIInvitationAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// userId, invitationId and Action fill slots 0 to 2. Both numbers are boxed ints, so
            /// an Action value passed where invitationId belongs would still match every type
            /// entry.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ActionOnInvitation(string userId, int invitationId, int Action)
            {
                // For example, invitationId 42 and Action 1 become a boxed 42 at index 1 and a
                // boxed 1 at index 2; nothing here checks their ranges.
                var arguments = new object[] { userId, invitationId, Action };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ActionOnInvitation", new Type[] { typeof(string), typeof(int), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One UserId string in one-element arrays.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetInvitationList(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetInvitationList", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_ActionOnInvitation, keeping the string, int, int order.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IInvitationAPI.LMS_ActionOnInvitation(string userId, int invitationId, int Action)
            {
                var arguments = new object[] { userId, invitationId, Action };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ActionOnInvitation", new Type[] { typeof(string), typeof(int), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetInvitationList.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IInvitationAPI.LMS_GetInvitationList(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetInvitationList", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIJoySchoolAPI : global::Evvotix.Services.RefitAPI.IJoySchoolAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Four calls, each with a trailing CancellationToken; one of them posts a form
            /// dictionary.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIJoySchoolAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// UserId plus token in two slots.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_CheckJoyUserSubscription(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_CheckJoyUserSubscription", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The form (UserId, Email, Password, ParentName) is posted url-encoded in the body, so the
            /// password stays out of the address; the token comes second.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_CreateSelahJoyAccount(global::System.Collections.Generic.Dictionary<string, string> form, System.Threading.CancellationToken cancellationToken)
            {
                // The form dictionary comes first and the token second. The type list has the same
                // two entries in that order, and the explicit copy shows the interface declares
                // the same pair.
                var arguments = new object[] { form, cancellationToken };
                // Dictionary<string, string> must be named as the exact closed generic for the
                // lookup to match.
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_CreateSelahJoyAccount", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// UserId plus token; same shape as LMS_CheckJoyUserSubscription, told apart only by
            /// the name string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_CheckSelahJoyAccount(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_CheckSelahJoyAccount", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// UserId plus token again; this class's three single-id calls differ only in their
            /// name strings.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetSelahJoyAccount(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetSelahJoyAccount", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_CheckJoyUserSubscription.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IJoySchoolAPI.LMS_CheckJoyUserSubscription(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_CheckJoyUserSubscription", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface-facing copy of the posted account creation.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IJoySchoolAPI.LMS_CreateSelahJoyAccount(global::System.Collections.Generic.Dictionary<string, string> form, System.Threading.CancellationToken cancellationToken)
            {
                // The interface copy holds the caller's dictionary instance, just as the public
                // copy does; nothing on either path copies it.
                var arguments = new object[] { form, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_CreateSelahJoyAccount", new Type[] { typeof(global::System.Collections.Generic.Dictionary<string, string>), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IJoySchoolAPI.LMS_CheckSelahJoyAccount(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                // Interface copy of LMS_CheckSelahJoyAccount.
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_CheckSelahJoyAccount", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IJoySchoolAPI.LMS_GetSelahJoyAccount(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                // Interface copy of LMS_GetSelahJoyAccount.
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetSelahJoyAccount", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIILOActivityApi : global::Evvotix.Services.RefitAPI.ILOActivityApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Three calls: a tokenized list lookup and two DTO posts without tokens.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIILOActivityApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// Three strings, then a token: LessonId, userId, RequestType. All three share a type,
            /// so their order here is the only thing tying each value to its parameter.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetLessonLOList(string LessonId, string userId, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                // RequestType is passed as whatever string the caller supplies; nothing here
                // restricts its values.
                var arguments = new object[] { LessonId, userId, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetLessonLOList", new Type[] { typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single LMS_LOActivityInsert DTO from the Evvotix.DTO.Refit namespace, without a
            /// token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_LOActivityInsert(global::Evvotix.DTO.Refit.LMS_LOActivityInsert model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_LOActivityInsert", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_LOActivityInsert) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Uses a different DTO type, LMS_LOActivityUpdate, so its type list differs from the
            /// insert's as well as its name.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_LOActivityUpdate(global::Evvotix.DTO.Refit.LMS_LOActivityUpdate model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_LOActivityUpdate", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_LOActivityUpdate) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetLessonLOList, with four slots and the token last.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ILOActivityApi.LMS_GetLessonLOList(string LessonId, string userId, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { LessonId, userId, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetLessonLOList", new Type[] { typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the insert; a null model passes through as a null element.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ILOActivityApi.LMS_LOActivityInsert(global::Evvotix.DTO.Refit.LMS_LOActivityInsert model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_LOActivityInsert", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_LOActivityInsert) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the update.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ILOActivityApi.LMS_LOActivityUpdate(global::Evvotix.DTO.Refit.LMS_LOActivityUpdate model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_LOActivityUpdate", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_LOActivityUpdate) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIINotificationApi : global::Evvotix.Services.RefitAPI.INotificationApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Five notification calls; only LMS_UpdateUserToken carries a CancellationToken.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIINotificationApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// Posts an LMS_UpdateToken DTO as the only argument.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> Post_User_Token(global::Evvotix.DTO.Refit.LMS_UpdateToken model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("Post_User_Token", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_UpdateToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Token here is a plain string value, distinct from the CancellationToken in slot 2;
            /// only the latter's type entry is CancellationToken.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_UpdateUserToken(string UserId, string Token, System.Threading.CancellationToken cancellationToken)
            {
                // Three slots: UserId, the string Token, then the boxed cancellation token.
                var arguments = new object[] { UserId, Token, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserToken", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single LMS_ParentKidInvitation DTO without a token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> Post_Parent_Invitation(global::Evvotix.DTO.Refit.LMS_ParentKidInvitation model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("Post_Parent_Invitation", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_ParentKidInvitation) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One UserId string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetNotificationList(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNotificationList", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One UserId string again; it shares this shape with LMS_GetNotificationList and
            /// differs only by name.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetNewNotificationNo(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNewNotificationNo", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of Post_User_Token.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.INotificationApi.Post_User_Token(global::Evvotix.DTO.Refit.LMS_UpdateToken model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("Post_User_Token", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_UpdateToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_UpdateUserToken, keeping the two strings ahead of the
            /// cancellation token.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.INotificationApi.LMS_UpdateUserToken(string UserId, string Token, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, Token, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserToken", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of Post_Parent_Invitation.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.INotificationApi.Post_Parent_Invitation(global::Evvotix.DTO.Refit.LMS_ParentKidInvitation model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("Post_Parent_Invitation", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_ParentKidInvitation) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetNotificationList.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.INotificationApi.LMS_GetNotificationList(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNotificationList", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetNewNotificationNo.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.INotificationApi.LMS_GetNewNotificationNo(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNewNotificationNo", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIParentMainApi : global::Evvotix.Services.RefitAPI.IParentMainApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Fourteen parent-side calls, none with a CancellationToken. One name,
            /// LMS_ParentKidRegister, is overloaded, so this is the class where the type list does
            /// real disambiguation.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies; all fourteen pairs of methods read them.
            /// </summary>
            public EvvotixServicesRefitAPIIParentMainApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// One userId string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetParentKid(string userId)
            {
                var arguments = new object[] { userId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetParentKid", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId, then Grade and Term, both int. For example, Grade 3 and Term 1 become a
            /// boxed 3 at index 1 and a boxed 1 at index 2; swapping them would still match both
            /// int entries.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentHomeData(string StudentId, int Grade, int Term)
            {
                // Nothing here validates ranges; a Term of 0 or a negative Grade is boxed and
                // passed on.
                var arguments = new object[] { StudentId, Grade, Term };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentHomeData", new Type[] { typeof(string), typeof(int), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Two id strings, then an int Grade, so the type list reads string, string, int.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentTeacherData(string StudentId, string TeacherId, int Grade)
            {
                var arguments = new object[] { StudentId, TeacherId, Grade };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentTeacherData", new Type[] { typeof(string), typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// ParentId in slot 0, KidId in slot 1; both are strings, so only position separates
            /// them.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ParentKidInvitation(string ParentId, string KidId)
            {
                var arguments = new object[] { ParentId, KidId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidInvitation", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// This is one of two LMS_ParentKidRegister overloads. The compiler picks this one for
            /// a single LMS_ParentKidRegisterDTO argument, and its one-entry type list then lets
            /// the builder find the matching interface overload.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ParentKidRegister(global::Evvotix.DTO.LMS_ParentKidRegisterDTO model)
            {
                // The DTO's type comes from Evvotix.DTO, not Evvotix.DTO.Refit; the entry below
                // names it with its full namespace.
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidRegister", new Type[] { typeof(global::Evvotix.DTO.LMS_ParentKidRegisterDTO) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The other overload: five entries reading string, string, int, int, int. The builder
            /// tells it apart from the DTO overload by this list, since the name string is the
            /// same.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ParentKidRegister(string ParentId, string FullName, int StudingYear, int YOB, int Gender)
            {
                // StudingYear, YOB and Gender are boxed ints in slots 2 to 4. A caller writing
                // them in a different order would still match every type entry.
                var arguments = new object[] { ParentId, FullName, StudingYear, YOB, Gender };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidRegister", new Type[] { typeof(string), typeof(string), typeof(int), typeof(int), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// grade as a string and no token, unlike the tokenized lookup of the same name in the
            /// IBaseSubjectApi implementation.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetAvailableSubject(string grade)
            {
                var arguments = new object[] { grade };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAvailableSubject", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// ListSubject is a single string, passed unchanged; any list encoding inside it is the
            /// caller's responsibility.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_AddStudentSubject(string StudentId, string ListSubject)
            {
                var arguments = new object[] { StudentId, ListSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddStudentSubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId, AddedSubject, DeletedSubject, all strings. Swapping the added and deleted
            /// values would pass every check here.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_EditStudentSubject(string StudentId, string AddedSubject, string DeletedSubject)
            {
                var arguments = new object[] { StudentId, AddedSubject, DeletedSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_EditStudentSubject", new Type[] { typeof(string), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same two-string shape as LMS_AddStudentSubject, with a teacher id in slot 0.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_AddTeacherSubject(string TeacherId, string ListSubject)
            {
                var arguments = new object[] { TeacherId, ListSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddTeacherSubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One search string, EmailOrMobile, sent as given; an empty string is not rejected.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SearchUser(string EmailOrMobile)
            {
                var arguments = new object[] { EmailOrMobile };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchUser", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId then SubjectId, both strings.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_DeleteStudentSubject(string StudentId, string SubjectId)
            {
                var arguments = new object[] { StudentId, SubjectId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_DeleteStudentSubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Two ids, then an int StudentRole; the list reads string, string, int.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_ParentKidDelete(string ParentId, string StudentId, int StudentRole)
            {
                var arguments = new object[] { ParentId, StudentId, StudentRole };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidDelete", new Type[] { typeof(string), typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Six values; Grade in slot 2 is the only int. The type list reads string, string,
            /// int, string, string, string, and Message can be any length.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SelahContact(string UserId, string Title, int Grade, string Subject, string Message, string StudentName)
            {
                // Title, Subject, Message and StudentName are separate string slots; nothing here
                // checks for null or empty values.
                var arguments = new object[] { UserId, Title, Grade, Subject, Message, StudentName };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SelahContact", new Type[] { typeof(string), typeof(string), typeof(int), typeof(string), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetParentKid.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_GetParentKid(string userId)
            {
                var arguments = new object[] { userId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetParentKid", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentHomeData; Grade and Term keep their order.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_GetStudentHomeData(string StudentId, int Grade, int Term)
            {
                var arguments = new object[] { StudentId, Grade, Term };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentHomeData", new Type[] { typeof(string), typeof(int), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentTeacherData.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_GetStudentTeacherData(string StudentId, string TeacherId, int Grade)
            {
                var arguments = new object[] { StudentId, TeacherId, Grade };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentTeacherData", new Type[] { typeof(string), typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_ParentKidInvitation.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_ParentKidInvitation(string ParentId, string KidId)
            {
                var arguments = new object[] { ParentId, KidId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidInvitation", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Explicit copy of the DTO overload. The interface's overload set is resolved through
            /// the single DTO type entry, just as in the public copy.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_ParentKidRegister(global::Evvotix.DTO.LMS_ParentKidRegisterDTO model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidRegister", new Type[] { typeof(global::Evvotix.DTO.LMS_ParentKidRegisterDTO) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Explicit copy of the five-argument overload; its parameter list is the interface's
            /// own and fixes the string, string, int, int, int order.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_ParentKidRegister(string ParentId, string FullName, int StudingYear, int YOB, int Gender)
            {
                var arguments = new object[] { ParentId, FullName, StudingYear, YOB, Gender };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidRegister", new Type[] { typeof(string), typeof(string), typeof(int), typeof(int), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the tokenless LMS_GetAvailableSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_GetAvailableSubject(string grade)
            {
                var arguments = new object[] { grade };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAvailableSubject", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_AddStudentSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_AddStudentSubject(string StudentId, string ListSubject)
            {
                var arguments = new object[] { StudentId, ListSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddStudentSubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_EditStudentSubject, keeping AddedSubject before
            /// DeletedSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_EditStudentSubject(string StudentId, string AddedSubject, string DeletedSubject)
            {
                var arguments = new object[] { StudentId, AddedSubject, DeletedSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_EditStudentSubject", new Type[] { typeof(string), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_AddTeacherSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_AddTeacherSubject(string TeacherId, string ListSubject)
            {
                var arguments = new object[] { TeacherId, ListSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_AddTeacherSubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_SearchUser.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_SearchUser(string EmailOrMobile)
            {
                var arguments = new object[] { EmailOrMobile };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchUser", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_DeleteStudentSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_DeleteStudentSubject(string StudentId, string SubjectId)
            {
                var arguments = new object[] { StudentId, SubjectId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_DeleteStudentSubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_ParentKidDelete, with StudentRole as the int in slot 2.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_ParentKidDelete(string ParentId, string StudentId, int StudentRole)
            {
                var arguments = new object[] { ParentId, StudentId, StudentRole };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_ParentKidDelete", new Type[] { typeof(string), typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_SelahContact, the last of the fourteen parent calls.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IParentMainApi.LMS_SelahContact(string UserId, string Title, int Grade, string Subject, string Message, string StudentName)
            {
                var arguments = new object[] { UserId, Title, Grade, Subject, Message, StudentName };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SelahContact", new Type[] { typeof(string), typeof(string), typeof(int), typeof(string), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIPromoCodeApi : global::Evvotix.Services.RefitAPI.IPromoCodeApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for a product-offer lookup by promo code.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIPromoCodeApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// ProductOrganization, PromoCode and UserId are strings, Grade is an int, and the
            /// token comes last. A method with the same name in the ISubscriptionApi implementation
            /// orders its values differently and types Grade as string, so neither type list can be
            /// copied to the other.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetProductOffer(string ProductOrganization, string PromoCode, string UserId, int Grade, System.Threading.CancellationToken cancellationToken)
            {
                // Grade is boxed as an int, so a grade of 5 travels as the number 5, not the text
                // "5".
                var arguments = new object[] { ProductOrganization, PromoCode, UserId, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProductOffer", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy, with five slots and the same order.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IPromoCodeApi.LMS_GetProductOffer(string ProductOrganization, string PromoCode, string UserId, int Grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ProductOrganization, PromoCode, UserId, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProductOffer", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIQuizApi : global::Evvotix.Services.RefitAPI.IQuizApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Five quiz calls, all ending in a CancellationToken. LMS_SubmitQuizAnswer is
            /// overloaded.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIQuizApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// UserId, an int LOId, RequestType, then the token; the list reads string, int,
            /// string, CancellationToken.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetNewQuiz(string UserId, int LOId, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, LOId, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNewQuiz", new Type[] { typeof(string), typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The DTO overload of LMS_SubmitQuizAnswer, with two type entries. The other overload
            /// has four, so a call never matches both.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SubmitQuizAnswer(global::Evvotix.DTO.Refit.LMS_SubmitQuizAnswer model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SubmitQuizAnswer", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_SubmitQuizAnswer), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The field-by-field overload: UserId, GetQuizAnswer, an int StudentActivityId and the
            /// token. GetQuizAnswer is passed as one string, whatever its contents.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SubmitQuizAnswer(string UserId, string GetQuizAnswer, int StudentActivityId, System.Threading.CancellationToken cancellationToken)
            {
                // A StudentActivityId of 0 is boxed and sent like any other value.
                var arguments = new object[] { UserId, GetQuizAnswer, StudentActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SubmitQuizAnswer", new Type[] { typeof(string), typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId, an int QuizId, RequestType and the token; the same shape as
            /// LMS_GetNewQuiz but under a different name.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_OpenStudentClassQuiz(string StudentId, int QuizId, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, QuizId, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_OpenStudentClassQuiz", new Type[] { typeof(string), typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Two ints and the token. ActivityId and QuizUserId share a type, so their order is
            /// the only thing keeping them apart.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentQuizResultDetails(int ActivityId, int QuizUserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ActivityId, QuizUserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentQuizResultDetails", new Type[] { typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetNewQuiz.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IQuizApi.LMS_GetNewQuiz(string UserId, int LOId, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, LOId, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNewQuiz", new Type[] { typeof(string), typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the DTO overload; a null model still fills slot 0.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IQuizApi.LMS_SubmitQuizAnswer(global::Evvotix.DTO.Refit.LMS_SubmitQuizAnswer model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SubmitQuizAnswer", new Type[] { typeof(global::Evvotix.DTO.Refit.LMS_SubmitQuizAnswer), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the four-value overload.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IQuizApi.LMS_SubmitQuizAnswer(string UserId, string GetQuizAnswer, int StudentActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, GetQuizAnswer, StudentActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SubmitQuizAnswer", new Type[] { typeof(string), typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_OpenStudentClassQuiz.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IQuizApi.LMS_OpenStudentClassQuiz(string StudentId, int QuizId, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, QuizId, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_OpenStudentClassQuiz", new Type[] { typeof(string), typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentQuizResultDetails.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IQuizApi.LMS_GetStudentQuizResultDetails(int ActivityId, int QuizUserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ActivityId, QuizUserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentQuizResultDetails", new Type[] { typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudentAssignmentAPI : global::Evvotix.Services.RefitAPI.IStudentAssignmentAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Two assignment calls, both with tokens.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudentAssignmentAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// StudentId, then two ints, AssignmentId and ActivityId, then the token. The same name
            /// and signature appear in the ITeacherAssignmentApi implementation, with its own
            /// builder field.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentClassAssignmentDetails(string StudentId, int AssignmentId, int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                // For example, AssignmentId 7 and ActivityId 12 become boxed values at indices 1
                // and 2; swapping them would not be detected.
                var arguments = new object[] { StudentId, AssignmentId, ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassAssignmentDetails", new Type[] { typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// This one starts with an int, StudentActivityId, followed by four strings and the
            /// token, so the list reads int, string, string, string, string, CancellationToken.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_StudentAssignmentReply(int StudentActivityId, string StudentId, string Comment, string Attachement, string AttachmentType, System.Threading.CancellationToken cancellationToken)
            {
                // Attachement and AttachmentType are passed as given; an empty attachment string
                // still fills its slot.
                var arguments = new object[] { StudentActivityId, StudentId, Comment, Attachement, AttachmentType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_StudentAssignmentReply", new Type[] { typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentClassAssignmentDetails.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentAssignmentAPI.LMS_GetStudentClassAssignmentDetails(string StudentId, int AssignmentId, int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, AssignmentId, ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassAssignmentDetails", new Type[] { typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_StudentAssignmentReply, keeping the int first.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentAssignmentAPI.LMS_StudentAssignmentReply(int StudentActivityId, string StudentId, string Comment, string Attachement, string AttachmentType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentActivityId, StudentId, Comment, Attachement, AttachmentType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_StudentAssignmentReply", new Type[] { typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudentClassApi : global::Evvotix.Services.RefitAPI.IStudentClassApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Five class-search and class-membership calls, none with a token.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudentClassApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// ClassId, an int, comes before UserId here, so the list reads int, string.
            /// LMS_StudentClassInvitation below uses the opposite order.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SearchClass(int ClassId, string UserId)
            {
                // A ClassId of 0 is boxed and sent like any other value.
                var arguments = new object[] { ClassId, UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchClass", new Type[] { typeof(int), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId then ClassId, giving string, int, the reverse of LMS_SearchClass.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_StudentClassInvitation(string StudentId, int ClassId)
            {
                var arguments = new object[] { StudentId, ClassId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_StudentClassInvitation", new Type[] { typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One StudentId string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentClass(string StudentId)
            {
                var arguments = new object[] { StudentId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClass", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Subject and UserId, both strings; only their positions separate them.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SearchClassBySubject(string Subject, string UserId)
            {
                var arguments = new object[] { Subject, UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchClassBySubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The parameter name TecherNameOrMobile does not affect the lookup; slot 0 and
            /// typeof(string) do.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_SearchClassByTeacher(string TecherNameOrMobile, string UserId)
            {
                var arguments = new object[] { TecherNameOrMobile, UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchClassByTeacher", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_SearchClass, with int first.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentClassApi.LMS_SearchClass(int ClassId, string UserId)
            {
                var arguments = new object[] { ClassId, UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchClass", new Type[] { typeof(int), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_StudentClassInvitation, with string first.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentClassApi.LMS_StudentClassInvitation(string StudentId, int ClassId)
            {
                var arguments = new object[] { StudentId, ClassId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_StudentClassInvitation", new Type[] { typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentClass.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentClassApi.LMS_GetStudentClass(string StudentId)
            {
                var arguments = new object[] { StudentId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClass", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_SearchClassBySubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentClassApi.LMS_SearchClassBySubject(string Subject, string UserId)
            {
                var arguments = new object[] { Subject, UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchClassBySubject", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_SearchClassByTeacher.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentClassApi.LMS_SearchClassByTeacher(string TecherNameOrMobile, string UserId)
            {
                var arguments = new object[] { TecherNameOrMobile, UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_SearchClassByTeacher", new Type[] { typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudentHome : global::Evvotix.Services.RefitAPI.IStudentHome
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Three student-home calls, all tokenized.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudentHome(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// userId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentRecentLessons(string userId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { userId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentRecentLessons", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId plus token, the same shape under a different name.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentSubject(string StudentId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// UserId, then the ints grade and UserRole, then the token. Both ints can be swapped
            /// unnoticed.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetSearchSubject(string UserId, int grade, int UserRole, System.Threading.CancellationToken cancellationToken)
            {
                // Zero values for grade or UserRole are sent unchanged.
                var arguments = new object[] { UserId, grade, UserRole, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetSearchSubject", new Type[] { typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentRecentLessons.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentHome.LMS_GetStudentRecentLessons(string userId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { userId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentRecentLessons", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentHome.LMS_GetStudentSubject(string StudentId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetSearchSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentHome.LMS_GetSearchSubject(string UserId, int grade, int UserRole, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, grade, UserRole, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetSearchSubject", new Type[] { typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudentProgress : global::Evvotix.Services.RefitAPI.IStudentProgress
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Three progress reports, each taking UserId plus a token.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudentProgress(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// UserId plus token; the name string LMS_GetProgressCalender must match the interface
            /// method's spelling.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetProgressCalender(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProgressCalender", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same two-slot shape; only the name string differs.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentSubjectBichartReport(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubjectBichartReport", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same two-slot shape again. All three report calls in this class have identical type
            /// lists.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentRewards(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentRewards", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetProgressCalender.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentProgress.LMS_GetProgressCalender(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProgressCalender", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentSubjectBichartReport.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentProgress.LMS_GetStudentSubjectBichartReport(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubjectBichartReport", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentRewards.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentProgress.LMS_GetStudentRewards(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentRewards", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudentRewardsAPI : global::Evvotix.Services.RefitAPI.IStudentRewardsAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for a student's new rewards.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudentRewardsAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// UserId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetNewRewards(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNewRewards", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy with the same two slots.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentRewardsAPI.LMS_GetNewRewards(string UserId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetNewRewards", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudentTimelineAPI : global::Evvotix.Services.RefitAPI.IStudentTimelineAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for a timeline report, without a token.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudentTimelineAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// One UserId string; the task is the caller's only handle on the request.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetProgressTimeLineReport(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProgressTimeLineReport", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetProgressTimeLineReport.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudentTimelineAPI.LMS_GetProgressTimeLineReport(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProgressTimeLineReport", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIIStudyClassAPI : global::Evvotix.Services.RefitAPI.IStudyClassAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Six class-membership and activity calls. The first four take no token; the last two
            /// do.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIIStudyClassAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// A single int ClassId; the type list holds just typeof(int).
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherClassStudent(int ClassId)
            {
                var arguments = new object[] { ClassId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClassStudent", new Type[] { typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId, TeacherId, then an int ClassId: string, string, int.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherClassStudentDetails(string StudentId, string TeacherId, int ClassId)
            {
                var arguments = new object[] { StudentId, TeacherId, ClassId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClassStudentDetails", new Type[] { typeof(string), typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// ClassId first as an int, then StudentId and TeacherId. This is the reverse
            /// arrangement of the details call above, so reusing its array order here would
            /// misplace values.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_DeleteTeacherClassStudent(int ClassId, string StudentId, string TeacherId)
            {
                var arguments = new object[] { ClassId, StudentId, TeacherId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_DeleteTeacherClassStudent", new Type[] { typeof(int), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// ClassId then StudentId: int, string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_StudentClassExit(int ClassId, string StudentId)
            {
                var arguments = new object[] { ClassId, StudentId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_StudentClassExit", new Type[] { typeof(int), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId, an int ClassId and the token. The same name and signature appear in the
            /// ITeacherAPI implementation.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentClassActivity(string StudentId, int ClassId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, ClassId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassActivity", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Two ints, StudentActivityId and Status, then the token. Because both ints share a
            /// type, passing Status first would still match.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_UpdateStudentActivityStatus(int StudentActivityId, int Status, System.Threading.CancellationToken cancellationToken)
            {
                // For example, StudentActivityId 30 and Status 2 become boxed 30 and 2 at indices
                // 0 and 1; no status range is checked here.
                var arguments = new object[] { StudentActivityId, Status, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateStudentActivityStatus", new Type[] { typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherClassStudent.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudyClassAPI.LMS_GetTeacherClassStudent(int ClassId)
            {
                var arguments = new object[] { ClassId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClassStudent", new Type[] { typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherClassStudentDetails.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudyClassAPI.LMS_GetTeacherClassStudentDetails(string StudentId, string TeacherId, int ClassId)
            {
                var arguments = new object[] { StudentId, TeacherId, ClassId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClassStudentDetails", new Type[] { typeof(string), typeof(string), typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_DeleteTeacherClassStudent, with int first.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudyClassAPI.LMS_DeleteTeacherClassStudent(int ClassId, string StudentId, string TeacherId)
            {
                var arguments = new object[] { ClassId, StudentId, TeacherId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_DeleteTeacherClassStudent", new Type[] { typeof(int), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_StudentClassExit.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudyClassAPI.LMS_StudentClassExit(int ClassId, string StudentId)
            {
                var arguments = new object[] { ClassId, StudentId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_StudentClassExit", new Type[] { typeof(int), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentClassActivity.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudyClassAPI.LMS_GetStudentClassActivity(string StudentId, int ClassId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, ClassId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassActivity", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_UpdateStudentActivityStatus.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.IStudyClassAPI.LMS_UpdateStudentActivityStatus(int StudentActivityId, int Status, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentActivityId, Status, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateStudentActivityStatus", new Type[] { typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIISubjectIndexApi : global::Evvotix.Services.RefitAPI.ISubjectIndexApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for a student's subject index.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIISubjectIndexApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// UserId and SubjectId, both strings, then the token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentSubjectIndex(string UserId, string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubjectIndex", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy with the same three slots.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubjectIndexApi.LMS_GetStudentSubjectIndex(string UserId, string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubjectIndex", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIISubjectProgressApi : global::Evvotix.Services.RefitAPI.ISubjectProgressApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for a term-based subject progress report.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIISubjectProgressApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// UserId, an int term and the token. A term of 0 is sent unchanged.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentSubjectProgressReport(string UserId, int term, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, term, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubjectProgressReport", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy, keeping string, int, CancellationToken.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubjectProgressApi.LMS_GetStudentSubjectProgressReport(string UserId, int term, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, term, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentSubjectProgressReport", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIISubscriptionApi : global::Evvotix.Services.RefitAPI.ISubscriptionApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Seven purchase-related calls, all tokenized. LMS_GetProductOffer is overloaded, and
            /// the values mix ints, strings and one double.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIISubscriptionApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// The four-entry LMS_GetProductOffer overload: UserId, a string Grade,
            /// ProductOrganization and the token. It differs from the promo-code class's method of
            /// the same name in both order and Grade's type.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetProductOffer(string UserId, string Grade, string ProductOrganization, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, Grade, ProductOrganization, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProductOffer", new Type[] { typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The three-entry overload without ProductOrganization. The compiler picks between the
            /// two by argument count, and the type list then picks the matching interface overload.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetProductOffer(string UserId, string Grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProductOffer", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// productPrice is a double in slot 1, and its type entry is typeof(double). A float or
            /// int argument converts to double at the call, so a price of 9.5 is boxed as the
            /// double 9.5.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> TPayOneTimePaymentTransactionDCB(string productName, double productPrice, string msisdn, string operatorCode, string orderInfo, int language, System.Threading.CancellationToken cancellationToken)
            {
                // language is a boxed int here, while TPayResendPinCodeDCB takes its Language as a
                // string; each type list follows its own declaration.
                var arguments = new object[] { productName, productPrice, msisdn, operatorCode, orderInfo, language, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("TPayOneTimePaymentTransactionDCB", new Type[] { typeof(string), typeof(double), typeof(string), typeof(string), typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// PinCode, TransactionId and UserId are strings, and ProductID and Grade are ints,
            /// followed by the token. The three leading strings can be swapped unnoticed.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> TPayConfirmPaymentDCB(string PinCode, string TransactionId, string UserId, int ProductID, int Grade, System.Threading.CancellationToken cancellationToken)
            {
                // ProductID and Grade are boxed ints at indices 3 and 4.
                var arguments = new object[] { PinCode, TransactionId, UserId, ProductID, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("TPayConfirmPaymentDCB", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same layout as TPayConfirmPaymentDCB, except that slot 0 is the string Language
            /// instead of PinCode; both type lists read string, string, string, int, int,
            /// CancellationToken.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> TPayResendPinCodeDCB(string Language, string TransactionId, string UserId, int ProductID, int Grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { Language, TransactionId, UserId, ProductID, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("TPayResendPinCodeDCB", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Starts with an int ProductID, then UserId, an int Grade and MobileNumber, giving
            /// int, string, int, string, CancellationToken.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_FawryeInitialization(int ProductID, string UserId, int Grade, string MobileNumber, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ProductID, UserId, Grade, MobileNumber, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_FawryeInitialization", new Type[] { typeof(int), typeof(string), typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Every value here is a string, ProductID and Grade included, unlike the int forms in
            /// the other payment calls. A caller holding numbers must format them first.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GradePurchase(string ProductID, string UserId, string Grade, string TransactionId, System.Threading.CancellationToken cancellationToken)
            {
                // The TransactionId string is passed as given; an empty value still fills slot 3.
                var arguments = new object[] { ProductID, UserId, Grade, TransactionId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GradePurchase", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the four-entry LMS_GetProductOffer overload.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.LMS_GetProductOffer(string UserId, string Grade, string ProductOrganization, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, Grade, ProductOrganization, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProductOffer", new Type[] { typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the three-entry overload. Its list must differ from the one above
            /// for the builder to tell them apart.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.LMS_GetProductOffer(string UserId, string Grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetProductOffer", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the one-time payment call, keeping the double in slot 1.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.TPayOneTimePaymentTransactionDCB(string productName, double productPrice, string msisdn, string operatorCode, string orderInfo, int language, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { productName, productPrice, msisdn, operatorCode, orderInfo, language, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("TPayOneTimePaymentTransactionDCB", new Type[] { typeof(string), typeof(double), typeof(string), typeof(string), typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of TPayConfirmPaymentDCB.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.TPayConfirmPaymentDCB(string PinCode, string TransactionId, string UserId, int ProductID, int Grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { PinCode, TransactionId, UserId, ProductID, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("TPayConfirmPaymentDCB", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of TPayResendPinCodeDCB.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.TPayResendPinCodeDCB(string Language, string TransactionId, string UserId, int ProductID, int Grade, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { Language, TransactionId, UserId, ProductID, Grade, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("TPayResendPinCodeDCB", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_FawryeInitialization, with int first.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.LMS_FawryeInitialization(int ProductID, string UserId, int Grade, string MobileNumber, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ProductID, UserId, Grade, MobileNumber, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_FawryeInitialization", new Type[] { typeof(int), typeof(string), typeof(int), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GradePurchase, with all-string values.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ISubscriptionApi.LMS_GradePurchase(string ProductID, string UserId, string Grade, string TransactionId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ProductID, UserId, Grade, TransactionId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GradePurchase", new Type[] { typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIITeacherAPI : global::Evvotix.Services.RefitAPI.ITeacherAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Twelve teacher calls. The first eight end in a CancellationToken;
            /// LMS_EditTeacherSubject and the three DTO-based class calls do not.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIITeacherAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// userId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherList(string userId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { userId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// TeacherId plus token. The ITeacherQuizApi implementation carries a method with the
            /// same name and signature.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherSubject(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// TeacherId plus token, under a different name.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherClass(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClass", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// TeacheId and SubjectId, both strings, then the token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherSubjectClass(string TeacheId, string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacheId, SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherSubjectClass", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// SubjectId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetSubjectPlan(string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetSubjectPlan", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// StudentId, an int ClassId and the token; the same name and signature as in the
            /// IStudyClassAPI implementation.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentClassActivity(string StudentId, int ClassId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, ClassId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassActivity", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single int ClassId plus the token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherClassActivity(int ClassId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ClassId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClassActivity", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// UserId and SubjectId, both strings, then the token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentOneSubjectProgressReport(string UserId, string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentOneSubjectProgressReport", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Three strings and no token: TeacherId, AddedSubject, DeletedSubject. The added and
            /// deleted values can be swapped unnoticed.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_EditTeacherSubject(string TeacherId, string AddedSubject, string DeletedSubject)
            {
                var arguments = new object[] { TeacherId, AddedSubject, DeletedSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_EditTeacherSubject", new Type[] { typeof(string), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single LMSInsertTeacherClass DTO from Evvotix.DTO, without a token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_TeacherClassInsert(global::Evvotix.DTO.LMSInsertTeacherClass model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherClassInsert", new Type[] { typeof(global::Evvotix.DTO.LMSInsertTeacherClass) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single LMSEditTeacherClass DTO. The name string LMS_TeacherClasstEdit must keep
            /// the interface's spelling.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_TeacherClasstEdit(global::Evvotix.DTO.LMSEditTeacherClass model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherClasstEdit", new Type[] { typeof(global::Evvotix.DTO.LMSEditTeacherClass) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single LMSRemoveTeacherClass DTO under the name LMS_TeacherClasstDeactivate; each
            /// of the three class calls has its own DTO type.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_TeacherClasstDeactivate(global::Evvotix.DTO.LMSRemoveTeacherClass model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherClasstDeactivate", new Type[] { typeof(global::Evvotix.DTO.LMSRemoveTeacherClass) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherList.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetTeacherList(string userId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { userId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetTeacherSubject(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherClass.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetTeacherClass(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClass", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherSubjectClass.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetTeacherSubjectClass(string TeacheId, string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacheId, SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherSubjectClass", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetSubjectPlan.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetSubjectPlan(string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetSubjectPlan", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentClassActivity.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetStudentClassActivity(string StudentId, int ClassId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, ClassId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassActivity", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherClassActivity.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetTeacherClassActivity(int ClassId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ClassId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherClassActivity", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentOneSubjectProgressReport.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_GetStudentOneSubjectProgressReport(string UserId, string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { UserId, SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentOneSubjectProgressReport", new Type[] { typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_EditTeacherSubject; still no token.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_EditTeacherSubject(string TeacherId, string AddedSubject, string DeletedSubject)
            {
                var arguments = new object[] { TeacherId, AddedSubject, DeletedSubject };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_EditTeacherSubject", new Type[] { typeof(string), typeof(string), typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_TeacherClassInsert.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_TeacherClassInsert(global::Evvotix.DTO.LMSInsertTeacherClass model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherClassInsert", new Type[] { typeof(global::Evvotix.DTO.LMSInsertTeacherClass) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_TeacherClasstEdit.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_TeacherClasstEdit(global::Evvotix.DTO.LMSEditTeacherClass model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherClasstEdit", new Type[] { typeof(global::Evvotix.DTO.LMSEditTeacherClass) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_TeacherClasstDeactivate, the last teacher call.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAPI.LMS_TeacherClasstDeactivate(global::Evvotix.DTO.LMSRemoveTeacherClass model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherClasstDeactivate", new Type[] { typeof(global::Evvotix.DTO.LMSRemoveTeacherClass) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIITeacherAssignmentApi : global::Evvotix.Services.RefitAPI.ITeacherAssignmentApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Three assignment calls for teachers, all tokenized.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIITeacherAssignmentApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// TeacherId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherAssList(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherAssList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A CreateAssignmentActivityDTO followed by the token, so the list has two entries,
            /// the DTO type first.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_TeacherAssignmentCreate(global::Evvotix.DTO.CreateAssignmentActivityDTO model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherAssignmentCreate", new Type[] { typeof(global::Evvotix.DTO.CreateAssignmentActivityDTO), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The same name and signature as in the IStudentAssignmentAPI implementation:
            /// StudentId, two ints and the token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetStudentClassAssignmentDetails(string StudentId, int AssignmentId, int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, AssignmentId, ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassAssignmentDetails", new Type[] { typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherAssList.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAssignmentApi.LMS_GetTeacherAssList(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherAssList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_TeacherAssignmentCreate; a null model still fills slot 0.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAssignmentApi.LMS_TeacherAssignmentCreate(global::Evvotix.DTO.CreateAssignmentActivityDTO model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherAssignmentCreate", new Type[] { typeof(global::Evvotix.DTO.CreateAssignmentActivityDTO), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetStudentClassAssignmentDetails.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherAssignmentApi.LMS_GetStudentClassAssignmentDetails(string StudentId, int AssignmentId, int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { StudentId, AssignmentId, ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetStudentClassAssignmentDetails", new Type[] { typeof(string), typeof(int), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIITeacherQuizApi : global::Evvotix.Services.RefitAPI.ITeacherQuizApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Six quiz calls for teachers, each ending in a CancellationToken.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIITeacherQuizApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// TeacherId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherQuizList(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherQuizList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// TeacherId plus token, the same shape as LMS_GetTeacherQuizList but under a different
            /// name.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherSubject(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// SubjectId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherQuizSubjectLesson(string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherQuizSubjectLesson", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Nine values: QuizTitle, QuizDescription, TeacheId, an int LOId in slot 3, SendTo,
            /// StartDate, EndDate, RequestType and the token in slot 8. Only slots 3 and 8 are not
            /// strings.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_TeacherQuizCreate(string QuizTitle, string QuizDescription, string TeacheId, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                // StartDate and EndDate are strings, and no date formatting happens here; whatever
                // text the caller built is what sits in slots 5 and 6.
                var arguments = new object[] { QuizTitle, QuizDescription, TeacheId, LOId, SendTo, StartDate, EndDate, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherQuizCreate", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single int ActivityId plus token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherQuizResult(int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherQuizResult", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Same int-plus-token shape as LMS_GetTeacherQuizResult, told apart only by its name
            /// string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherActivityResult(int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherActivityResult", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherQuizList.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherQuizApi.LMS_GetTeacherQuizList(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherQuizList", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherSubject.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherQuizApi.LMS_GetTeacherSubject(string TeacherId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherSubject", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherQuizSubjectLesson.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherQuizApi.LMS_GetTeacherQuizSubjectLesson(string SubjectId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { SubjectId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherQuizSubjectLesson", new Type[] { typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of the nine-value LMS_TeacherQuizCreate; its order must match the
            /// public copy slot for slot.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherQuizApi.LMS_TeacherQuizCreate(string QuizTitle, string QuizDescription, string TeacheId, int LOId, string SendTo, string StartDate, string EndDate, string RequestType, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { QuizTitle, QuizDescription, TeacheId, LOId, SendTo, StartDate, EndDate, RequestType, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_TeacherQuizCreate", new Type[] { typeof(string), typeof(string), typeof(string), typeof(int), typeof(string), typeof(string), typeof(string), typeof(string), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherQuizResult.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherQuizApi.LMS_GetTeacherQuizResult(int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherQuizResult", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetTeacherActivityResult.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherQuizApi.LMS_GetTeacherActivityResult(int ActivityId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { ActivityId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherActivityResult", new Type[] { typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIITeacherReportAPI : global::Evvotix.Services.RefitAPI.ITeacherReportAPI
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Single-call class for a teacher's monthly activity.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIITeacherReportAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// TeacherId, an int ActivityTypeId and the token; an ActivityTypeId of 0 is sent
            /// unchanged.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetTeacherMonthlyActivity(string TeacherId, int ActivityTypeId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, ActivityTypeId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherMonthlyActivity", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy, with the same three slots.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITeacherReportAPI.LMS_GetTeacherMonthlyActivity(string TeacherId, int ActivityTypeId, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { TeacherId, ActivityTypeId, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetTeacherMonthlyActivity", new Type[] { typeof(string), typeof(int), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesRefitAPIITPayApi : global::Evvotix.Services.RefitAPI.ITPayApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Four payment calls, all tokenized. InitializePremiumDirectPaymentTransaction is
            /// overloaded on its DTO type alone.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesRefitAPIITPayApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// One of two overloads that differ only in the DTO type. The compiler picks by the
            /// argument's static type, then this OneTimePaymentDCBDTO entry picks the interface
            /// overload. A bare null argument matches both overloads and will not compile without a
            /// cast.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> InitializePremiumDirectPaymentTransaction(global::Evvotix.DTO.OneTimePaymentDCBDTO model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("InitializePremiumDirectPaymentTransaction", new Type[] { typeof(global::Evvotix.DTO.OneTimePaymentDCBDTO), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// The wallet overload: the same name and argument count, with the
            /// OneTimePaymentWalletDTO entry as the only difference the builder can see.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> InitializePremiumDirectPaymentTransaction(global::Evvotix.DTO.OneTimePaymentWalletDTO model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("InitializePremiumDirectPaymentTransaction", new Type[] { typeof(global::Evvotix.DTO.OneTimePaymentWalletDTO), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A ConfirmPaymentRequest DTO plus the token.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> ConfirmDirectPaymentTransaction(global::Evvotix.DTO.ConfirmPaymentRequest model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("ConfirmDirectPaymentTransaction", new Type[] { typeof(global::Evvotix.DTO.ConfirmPaymentRequest), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A ResendVerificationPin DTO plus the token; the DTO type shares the method's name,
            /// but only the type object matters to the lookup.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> ResendVerificationPin(global::Evvotix.DTO.ResendVerificationPin model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("ResendVerificationPin", new Type[] { typeof(global::Evvotix.DTO.ResendVerificationPin), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Explicit copy of the OneTimePaymentDCBDTO overload.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITPayApi.InitializePremiumDirectPaymentTransaction(global::Evvotix.DTO.OneTimePaymentDCBDTO model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("InitializePremiumDirectPaymentTransaction", new Type[] { typeof(global::Evvotix.DTO.OneTimePaymentDCBDTO), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Explicit copy of the wallet overload; its type entry must stay different from the
            /// one above.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITPayApi.InitializePremiumDirectPaymentTransaction(global::Evvotix.DTO.OneTimePaymentWalletDTO model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("InitializePremiumDirectPaymentTransaction", new Type[] { typeof(global::Evvotix.DTO.OneTimePaymentWalletDTO), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of ConfirmDirectPaymentTransaction.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITPayApi.ConfirmDirectPaymentTransaction(global::Evvotix.DTO.ConfirmPaymentRequest model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("ConfirmDirectPaymentTransaction", new Type[] { typeof(global::Evvotix.DTO.ConfirmPaymentRequest), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of ResendVerificationPin.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.RefitAPI.ITPayApi.ResendVerificationPin(global::Evvotix.DTO.ResendVerificationPin model, System.Threading.CancellationToken cancellationToken)
            {
                var arguments = new object[] { model, cancellationToken };
                var func = requestBuilder.BuildRestResultFuncForMethod("ResendVerificationPin", new Type[] { typeof(global::Evvotix.DTO.ResendVerificationPin), typeof(System.Threading.CancellationToken) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::DrabeNor.PreserveAttribute()]
        [global::System.Reflection.Obfuscation(Exclude = true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvotixServicesInterfacesRefitAPIIUserProfileApi : global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi
        {
            /// <inheritdoc />
            public HttpClient Client { get; }
            /// <summary>
            /// Six profile calls, none with a token. Three of them repeat names and signatures from
            /// the IAccountSettingApi implementation.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies.
            /// </summary>
            public EvvotixServicesInterfacesRefitAPIIUserProfileApi(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <summary>
            /// One UserId string, the same signature as the account-settings LMS_GetUserProfile.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetUserProfile(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetUserProfile", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single LMS_UpdateUserProfile DTO.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_UpdateUserProfile(global::Evvotix.DTO.LMS_UpdateUserProfile model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile", new Type[] { typeof(global::Evvotix.DTO.LMS_UpdateUserProfile) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One UserProfile string under the name LMS_UpdateUserProfile2.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_UpdateUserProfile2(string UserProfile)
            {
                var arguments = new object[] { UserProfile };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile2", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// No parameters: empty argument and type arrays.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetGovernorateList()
            {
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetGovernorateList", new Type[] {  } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// One UserId string.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_LogoutUser(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_LogoutUser", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// A single int, UserRoll, boxed into slot 0 with typeof(int) as its only type entry.
            /// </summary>
            public System.Threading.Tasks.Task<HttpResponseMessage> LMS_GetAvatarList(int UserRoll)
            {
                var arguments = new object[] { UserRoll };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAvatarList", new Type[] { typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetUserProfile.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi.LMS_GetUserProfile(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetUserProfile", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_UpdateUserProfile.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi.LMS_UpdateUserProfile(global::Evvotix.DTO.LMS_UpdateUserProfile model)
            {
                var arguments = new object[] { model };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile", new Type[] { typeof(global::Evvotix.DTO.LMS_UpdateUserProfile) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_UpdateUserProfile2.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi.LMS_UpdateUserProfile2(string UserProfile)
            {
                var arguments = new object[] { UserProfile };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_UpdateUserProfile2", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetGovernorateList, with empty arrays.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi.LMS_GetGovernorateList()
            {
                var arguments = new object[] {  };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetGovernorateList", new Type[] {  } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_LogoutUser.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi.LMS_LogoutUser(string UserId)
            {
                var arguments = new object[] { UserId };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_LogoutUser", new Type[] { typeof(string) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }

            
            /// <summary>
            /// Interface copy of LMS_GetAvatarList, the last call in the file.
            /// </summary>
            System.Threading.Tasks.Task<HttpResponseMessage> global::Evvotix.Services.Interfaces.RefitAPI.IUserProfileApi.LMS_GetAvatarList(int UserRoll)
            {
                var arguments = new object[] { UserRoll };
                var func = requestBuilder.BuildRestResultFuncForMethod("LMS_GetAvatarList", new Type[] { typeof(int) } );
                return (Task<HttpResponseMessage>)func(this.Client, arguments);
            }
        }
    }
}
#pragma warning restore
