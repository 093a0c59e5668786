/*
 * Plain holder for the fields of a registration reply: tenant, store and POS identity plus the app
 * key pair; Newtonsoft maps JSON properties to them by name.
 */
namespace EPOS.Common.Transport
{
    /// <summary>
    /// 注册(peripheralregist)应答数据
    /// </summary>
    public class RegistrationCode
    {
        public string TenantId { get; set; }

        public string StoreId { get; set; }

        public string StoreName { get; set; }

        public string StoreNo { get; set; }

        public string PosId { get; set; }

        public string PosNo { get; set; }

        public string AppKey { get; set; }

        public string AppSecret { get; set; }
    }
}
