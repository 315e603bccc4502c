using ChimPackPro.Properties;
using Xunit;

namespace ChimPackPro.Tests
{
    /// <summary>
    /// The preferences open, in student mode with UseMotPasse, only after DlogAskMotPasse: its view
    /// model accepts the saved password or the super password, nothing else.
    /// </summary>
    public class ShellMotPasseTests
    {
        [Fact]
        public void SeulsLeMotDePasseEtLeSuperMotPasseSontAcceptes()
        {
            var s = Settings.Default;
            string motPasse = s.MotPasse, superMotPasse = s.SuperMotPasse;
            try
            {
                s.MotPasse = "abc";
                s.SuperMotPasse = "maître";
                var vm = new DlogAskMotPasseViewModel();
                Assert.False(vm.GoodMotPasse);
                vm.MotPasse = "abc";
                Assert.True(vm.GoodMotPasse);
                vm.MotPasse = "maître";
                Assert.True(vm.GoodMotPasse);
                vm.MotPasse = "x";
                Assert.False(vm.GoodMotPasse);
                vm.MotPasse = "";
                Assert.False(vm.GoodMotPasse);
            }
            finally
            {
                s.MotPasse = motPasse;
                s.SuperMotPasse = superMotPasse;
            }
        }

        [Fact]
        public void LesReglagesParDefautNOuvrentRien()
        {
            // A fresh installation is in student mode with the password in use and no password
            // set: the empty entry is refused, so the preferences stay closed.
            var s = Settings.Default;
            Assert.Equal("ELEVE", s.Properties["Mode"].DefaultValue);
            Assert.Equal("True", s.Properties["UseMotPasse"].DefaultValue);
            Assert.Equal("True", s.Properties["BlocSolution"].DefaultValue);
            Assert.Equal("", s.Properties["MotPasse"].DefaultValue);
            Assert.Equal("", s.Properties["SuperMotPasse"].DefaultValue);
            var vm = new DlogAskMotPasseViewModel();
            vm.MotPasse = (string)s.Properties["MotPasse"].DefaultValue;
            Assert.False(vm.GoodMotPasse);
        }
    }
}
