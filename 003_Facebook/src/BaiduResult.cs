/*
 * Plain data holder for a translation reply: error, languages, results.
 */
using System.Collections.Generic;
using Beelzebub.Struct;

public class BaiduResult
{
    public string error_code;
    public string error_msg;
    public string from;
    public string to;
    public List<Result>  trans_result;
}
