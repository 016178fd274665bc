/*
 * Backs the configuration screen, which holds the staff PIN, M-code and domain URL. When
 * ConfigureCommand runs, the fields are validated; if they pass, they are saved through the user
 * service and the app navigates to the main page. Validation reports only the first failing field,
 * through ConfigErrorText and IsConfigValidError, and clears both once all fields pass.
 * EditDomainCommand only sets IsEditDomain, and the domain starts out with a preset URL.
 */
using GalaSoft.MvvmLight.Command;
using System.Threading.Tasks;
using TelvoNix.Core.Services.Interfaces;
using TelvoNix.ViewModels;
using TelvoNix.Core.Helpers;
using TelvoNix.Resources;

namespace TelvoNix.Areas.Configuration.ViewModels
{
    public class ConfigurationPageViewModel : BasePageViewModel
    {
        public readonly IUserService _userService;

        string _staffPinText;

        string _mCodeText;

        string _domainUrl;

        string _configErrorText;

        bool _isConfigValidError;

        bool _isEditDomain;

        public RelayCommand ConfigureCommand { set; get; }

        public RelayCommand EditDomainCommand { set; get; }

        public string StaffPinText
        {
            get => _staffPinText;
            set => Set(ref _staffPinText, value);
        }

        public string MCodeText
        {
            get => _mCodeText;
            set => Set(ref _mCodeText, value);
        }

        public string DomainUrl
        {
            get => _domainUrl;
            set => Set(ref _domainUrl, value);
        }

        public string ConfigErrorText
        {
            get => _configErrorText;
            set => Set(ref _configErrorText, value);
        }

        public bool IsConfigValidError
        {
            get => _isConfigValidError;
            set => Set(ref _isConfigValidError, value);
        }

        public bool IsEditDomain
        {
            get => _isEditDomain;
            set => Set(ref _isEditDomain, value);
        }
       
        public ConfigurationPageViewModel(IUserService userService)
        {
            _userService = userService;

            ConfigureCommand = new RelayCommand(async () => await Configure());
            EditDomainCommand = new RelayCommand(() =>
            {
                IsEditDomain = true;
            });

            // SetData is not awaited, but it contains no await, so DomainUrl is already set when
            // the constructor returns.
            SetData();
        }

        public async Task SetData()
        {
            DomainUrl = "https://www.sampledomain.example";
        }

        public async Task Configure()
        {
            if (IsConfigureValid()) 
            {
                // Saving comes before navigation, so the values are stored even if navigation
                // fails.
                _userService.SaveUserConfiguration(StaffPinText, MCodeText, DomainUrl);

                await NavigationService.NavigateToAsync<MainPageViewModel>();
            }
        }

        public bool IsConfigureValid()
        {
            // The PIN needs at least three characters, so "12" fails here and "1234" passes.
            if (!Misc.VerifyHasValue(StaffPinText) || StaffPinText?.Length < 3)
            {
                ConfigErrorText = AppResources.StaffPinError;
                IsConfigValidError = true;
                return false;
            }
            // The M-code must be exactly three characters, so both "AB" and "ABCD" fail.
            if (!Misc.VerifyHasValue(MCodeText) || MCodeText?.Length != 3)
            {
                ConfigErrorText = AppResources.MCodeError;
                IsConfigValidError = true;
                return false;
            }
            if (!RegexUtilities.IsUrlValid(DomainUrl) ||
                 !Misc.VerifyHasValue(DomainUrl))
            {
                ConfigErrorText = AppResources.DomainUrlError;
                IsConfigValidError = true;
                return false;
            }
            // Reaching here means all three fields passed, so any earlier error message is
            // cleared.
            ConfigErrorText = "";
            IsConfigValidError = false;
            return true;
        }
    }
}
