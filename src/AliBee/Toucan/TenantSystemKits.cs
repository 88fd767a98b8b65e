using System;
using X.CommLib.Configs;
using AliBee.Toucan.DataAccessAgent;
using AliBee.Toucan.TenantSystem;

namespace AliBee.Toucan.TenantSystem
{
    /// <summary>
    /// The tenant (user) that the program works for on the tenant server.
    /// </summary>
    public class Tenant
    {
        public string No { get; set; }
    }
}

namespace AliBee.Toucan
{
    /// <summary>
    /// The program's calls to the tenant server's user service.
    /// </summary>
    public static class TenantSystemKits
    {
        private static Tenant _current;

        /// <summary>
        /// The tenant signed in; with login, signs the licence account in when none is.
        /// </summary>
        public static bool GetCurrentTenant(bool login, out Tenant tenant)
        {
            if (_current == null && login)
            {
                try
                {
                    using (var service = new UserService())
                    {
                        string id = MarketingPlatformWest263.UserAccountKits.LicenceId;
                        if (service.AuthenticateUser(id, MarketingPlatformWest263.UserAccountKits.Password))
                            _current = new Tenant { No = id };
                    }
                }
                catch (Exception e)
                {
                    SelbeDor.Common.ExceptionHandler.SilentHandler(e);
                }
            }
            tenant = _current;
            return tenant != null;
        }

        /// <summary>
        /// Reports the pieces that the record used; the record names no order (0), so the server
        /// counts them on the tenant's own.
        /// </summary>
        public static bool SubmitMarketingEffectRecord(string tenantNo, MarketingEffectRecord record, out string err)
        {
            try
            {
                using (var service = new UserService())
                    service.UpdateOrderFormUsedPiece(tenantNo, 0, record.MarketingChargeCount);
                err = null;
                return true;
            }
            catch (Exception e)
            {
                err = e.Message;
                return false;
            }
        }
    }
}

namespace AliBee.Toucan.MarketingPlatformWest263
{
    /// <summary>
    /// The licence account that licensed SMS is sent and counted with, from the program's settings.
    /// </summary>
    public static class UserAccountKits
    {
        public static string LicenceId
        {
            get { return "LicenceId".AppSetting(); }
        }

        public static string Password
        {
            get { return "LicencePassword".AppSetting(); }
        }

        /// <summary>
        /// The SMS pieces that the account's orders have left.
        /// </summary>
        public static bool GetPermitAmount(out int amount)
        {
            amount = 0;
            try
            {
                using (var service = new UserService())
                {
                    foreach (SecurityData data in service.GetUserOrderForms(LicenceId) ?? new SecurityData[0])
                    {
                        string xml = SelbeDor.Security.TripleDes.DecryptStringFromBytes(data.Data, Update.BasePieceRight.EncryptKey, data.IV);
                        var order = (Selbedor.TenantSystem.BL.OrderForms.FullOrderForm)SelbeDor.Serializer.Desserialize(typeof(Selbedor.TenantSystem.BL.OrderForms.FullOrderForm), xml);
                        amount += order.CanSendCount - order.HasSendCount;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                SelbeDor.Common.ExceptionHandler.SilentHandler(e);
                return false;
            }
        }
    }
}
