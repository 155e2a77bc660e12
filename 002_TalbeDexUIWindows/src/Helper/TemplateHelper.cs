/*
 * Reads the Template setting and returns it as a TemplateEnum when the number matches a defined
 * member. Any other number falls back to SaudeService.
 */
using TalbeDex.UI.Windows.Domain.Model;
using TalbeDex.UI.Windows.Domain.Repository.Response;
using TalbeDex.UI.Windows.Exceptions;
using TalbeDex.UI.Windows.Helper.Enums;
using TalbeDex.UI.Windows.Properties;
using log4net;
using System;
using System.Reflection;

namespace TalbeDex.UI.Windows.Helper
{
    public static class TemplateHelper
    {
        public static TemplateEnum GetTemplate()
        {
            TemplateEnum result = TemplateEnum.SaudeService;
            int setting = Settings.Default.Template;
            // The cast accepts any int, so IsDefined is the check that rejects undefined numbers.
            if(Enum.IsDefined(typeof(TemplateEnum), (TemplateEnum)setting))
            {
                result = (TemplateEnum)setting;
            }

            return result;
        }
    }
}
