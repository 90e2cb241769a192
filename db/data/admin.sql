-- First-run data a fresh install needs: the first admin (README gives the login).
INSERT INTO Admin (FirstName, LastName, Username, Password, TypeId) VALUES ('Site', 'Admin', 'admin', 'Admin@123', 1);
