/*
 * Checks the COM-registration lookups against a real registry. Each test asserts that the class is
 * absent, registers its key and then asserts that the lookup succeeds. Keys added through Register
 * are deleted when xUnit disposes the test instance.
 */
using System;
using System.Collections.Generic;
using MellaTor.Plugins.Dralevo.Content;
using MellaTor.Plugins.Dralevo.Properties;
using Microsoft.Win32;
using Xunit;

namespace MellaTor.Plugins.Dralevo.Tests
{
    /// <summary>
    /// Registers COM classes under HKEY_CLASSES_ROOT\CLSID, which Mono keeps in files, and
    /// removes them after each test.
    /// </summary>
    public class ContentTests : IDisposable
    {
        private readonly List<string> _registeredClassIds = new List<string>();

        private void Register(string classId)
        {
            // An empty key is enough, since IsRegistered only tests whether CLSID\id opens.
            Registry.ClassesRoot.CreateSubKey(@"CLSID\" + classId).Close();
            _registeredClassIds.Add(classId);
        }

        public void Dispose()
        {
            foreach (string classId in _registeredClassIds)
            {
                // The false argument keeps a key that is already gone from throwing.
                Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + classId, false);
            }
        }

        [Fact]
        public void XfinityToolbarIsInstalledWhenAnyOfItsClassesIsRegistered()
        {
            // This holds only if none of the three Xfinity ids is registered beforehand.
            Assert.False(Xfinity.IsXfinityToolbarInstalled());

            Register(Resources.XfinityNoAsToolbarGuid);

            Assert.True(Xfinity.IsXfinityToolbarInstalled());
        }

        [Fact]
        public void NortonSecuritySuiteIsInstalledWhenItsIntrusionPreventionClassIsRegistered()
        {
            Assert.False(Norton.IsNortonSecuritySuiteInstalled());

            Register(Resources.NortonIntrusionPreventionGuid);

            Assert.True(Norton.IsNortonSecuritySuiteInstalled());
        }

        [Fact]
        public void ToolbarCheckAsksNothingWithoutTheNortonToolbarAndIsMadeOnce()
        {
            // The checked flag is static and lasts for the whole process, so this is true only if
            // no earlier test in the run called CheckNortonToolbar.
            Assert.True(Norton.IsNortonToolbarCheckNecessary());

            // With no Norton toolbar class registered, the first operand of the && in
            // CheckNortonToolbar is false, so neither the Xfinity lookup nor the prompt runs.
            Register(Resources.XfinityToolbarGuid);

            // With no WPF under Mono, a prompt would throw here.
            Norton.CheckNortonToolbar();

            Assert.False(Norton.IsNortonToolbarCheckNecessary());
        }
    }
}
