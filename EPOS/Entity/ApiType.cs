/*
 * API kinds; OTHER, being member 0, is what default(ApiType) gives.
 */
namespace EPOS.Entity
{
    public enum ApiType
    {
        OTHER,
        Business,
        Central,
        Extern
    }
}
