/*
 * Each getSystemNo call makes a new norlaVio01 and returns its system number for the year and
 * connection text.
 */
namespace norlaVio.Biz
{
    public class norlaVioBase01
    {
        public int getSystemNo(int tmpDefault_Year, string tmpConnectionTxt)
        {
            return new norlaVio.DAT.norlaVio01().getSystemNo(tmpDefault_Year, tmpConnectionTxt);
        }
    }
}
