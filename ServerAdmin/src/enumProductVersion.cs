/*
 * Lists product editions by name without explicit values, so each member's number is its position:
 * fnb is 0 and the default, estore5 is 1, and CPV_SXSPLIT_MALL7 is 31. Inserting or reordering a
 * member renumbers every member after it.
 */
namespace ServerAdmin
{
    /// <summary>
    /// 当前编译的产品版本，默认 fnb
    /// </summary>
    public enum enumProductVersion
    {
        fnb,
        estore5,
        estorev10,
        eshop5,
        eshopfs5,
        eweight5,
        eybaby6,
        hbposv10,
        hbposev9,
        hbposepro,
        hbfsv10,
        isszmv9,
        isszmv10,
        isszmbalv8,
        issbakev10,
        issyytv3,
        issyytprov3,
        issabmyv7,
        okbh10,
        okdhv15,
        CPV_MC3100,
        CPV_MC3300,
        CPV_YPBSIXUNPDA,
        CPV_KPBSIXUNPDA,
        CPV_YPBCATLPDA,
        CPV_SXVIP,
        CPV_MICROPOSVIP,
        CPV_MICROPOSVIP_PDA,
        CPV_MMADMALL7,
        CPV_SXMALL7,
        CPV_SXSPLIT,
        CPV_SXSPLIT_MALL7
    }
}
