/*
 * Holds one call-log row as passed to BLL_ErpCallWizard.Add, which binds each of the six
 * properties to the insert column of the same name.
 */
using System;

namespace OBLERIX.Model
{
    /// <summary>
    /// 来电记录 ErpCallWizard
    /// </summary>
    public class Model_ErpCallWizard
    {
        public string Callw_Telephone { get; set; }
        public DateTime Callw_DateTime { get; set; }
        public string Callw_Status { get; set; }
        public string Callw_Remark { get; set; }
        public string Callw_SoundRecording { get; set; }
        public DateTime Callw_UpdateDatetime { get; set; }
    }
}
