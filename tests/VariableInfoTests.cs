/*
 * Checks the keys used for variables. Names compare without letter case, but two keys with
 * different parent object types are different. Sorting orders by parent object type first and by
 * name second.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace CaoProv.GeoCoordinateWatcher.Tests
{
    public class VariableInfoTests
    {
        [Fact]
        public void KeysIgnoreLetterCaseAndSortByObjectTypeThenName()
        {
            SystemVariableInfo system = new SystemVariableInfo(ParentObjectType.Controller, "@version");
            SystemVariableInfo systemUpper = new SystemVariableInfo(ParentObjectType.Controller, "@VERSION");
            Assert.True(system.Equals(systemUpper));
            // Keys that are equal must give equal hash codes, or a hashed lookup by "@version"
            // could miss "@VERSION".
            Assert.Equal(system.GetHashCode(), systemUpper.GetHashCode());
            Assert.False(system.Equals(new SystemVariableInfo(ParentObjectType.Task, "@VERSION")));

            UserVariableInfo user = new UserVariableInfo(ParentObjectType.Controller, "location");
            UserVariableInfo userUpper = new UserVariableInfo(ParentObjectType.Controller, "LOCATION");
            Assert.True(user.Equals(userUpper));
            Assert.Equal(user.GetHashCode(), userUpper.GetHashCode());
            Assert.False(user.Equals(new UserVariableInfo(ParentObjectType.Robot, "LOCATION")));

            List<SystemVariableInfo> systems = new List<SystemVariableInfo>
            {
                new SystemVariableInfo(ParentObjectType.Task, "@A"),
                new SystemVariableInfo(ParentObjectType.Controller, "@b"),
                new SystemVariableInfo(ParentObjectType.Controller, "@A")
            };
            systems.Sort();
            // The Task entry sorts last even though its name "@A" ties with the first entry, so
            // the parent type decides before the name. The result is ["@A" Controller, "@b"
            // Controller, "@A" Task], which also puts Controller ahead of Task.
            Assert.Equal(new[] { "@A", "@b", "@A" }, systems.ConvertAll(info => info.Name));
            // This checks that the last "@A" is the Task entry, since the names alone cannot tell
            // the two "@A" keys apart.
            Assert.Equal(ParentObjectType.Task, systems[2].ParentObject);

            List<UserVariableInfo> users = new List<UserVariableInfo>
            {
                new UserVariableInfo(ParentObjectType.File, "A"),
                new UserVariableInfo(ParentObjectType.Controller, "b"),
                new UserVariableInfo(ParentObjectType.Controller, "A")
            };
            users.Sort();
            // The order is the same for user variables: both Controller entries come ahead of the
            // File entry. "A" sorts ahead of "b" either way, so this does not test letter case.
            Assert.Equal(new[] { "A", "b", "A" }, users.ConvertAll(info => info.Name));
            Assert.Equal(ParentObjectType.File, users[2].ParentObject);
        }
    }
}
